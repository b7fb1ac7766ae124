// Stand-in for Prime31 plug-ins (StoreKit sample base class): only the MonoBehaviourGUI base that src/StoreKitGUIManager.cs derives from.
namespace Prime31
{
	public class MonoBehaviourGUI : UnityEngine.MonoBehaviour
	{
	}
}
