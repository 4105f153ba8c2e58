// Stand-in for Unity IAP's receipt-validation namespace (UnityEngine.Purchasing.Security): src only imports it.
namespace UnityEngine.Purchasing.Security
{
	// A namespace needs one type to exist in the assembly; nothing uses this one.
	internal static class SecurityStandIn { }
}
