// Stand-in for the EasyTween asset: a component whose animation opens and closes in turn.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    public bool opened;

    public void OpenCloseObjectAnimation()
    {
        opened = !opened;
        Debug.Log(gameObject.name + (opened ? ": tween opens" : ": tween closes"));
    }
}
