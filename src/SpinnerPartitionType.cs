/// <summary>
/// Marks a spinner partition as Color (1) or Sprite (2); zero is unnamed.
/// </summary>
public enum SpinnerPartitionType
{
    Color = 1,
    Sprite = 2
}
