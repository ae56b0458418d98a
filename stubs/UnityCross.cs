// Stand-in for the cross-promotion plugin's namespace, which zyManager.cs names and uses nothing of.
namespace unity.cross { }
