// Stand-in for the Unity engine (see README): hides a field from the editor; nothing to do here.
namespace UnityEngine
{
	public class HideInInspector : System.Attribute
	{
	}
}
