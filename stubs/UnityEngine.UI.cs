// Stand-in for Unity's UI package (UnityEngine.UI): the two members the scripts set.
namespace UnityEngine.UI;

public class Button : MonoBehaviour
{
    public bool interactable = true;
}

public class Image : MonoBehaviour
{
    public bool raycastTarget = true;
}
