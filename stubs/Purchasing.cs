// Stand-in for Unity IAP (UnityEngine.Purchasing): AddAdsIds only names the namespace; nothing of it
// is called, so it stays empty.
namespace UnityEngine.Purchasing
{
}
