using System.Collections.Generic;

/// <summary>
/// The downloaded ads-ids descriptor: its version and one entry per app.
/// </summary>
public class AdsIdsDescriptor
{
    public int Version;
    public int AppsCount;
    public List<AdIdsObject> Items = new List<AdIdsObject>();
}
