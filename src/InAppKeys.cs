/// <summary>
/// What one in-app product gives once bought; AddAdsIds.AfterPurchased reads it by index.
/// </summary>
[System.Serializable]
public class InAppKeys
{
    public bool removeads;
    public bool unLockAll;
    public int rewardAmount;
}
