using UnityEngine;


namespace cs
{
    //与逻辑关联的
    public class ComCtrlBind : MonoBehaviour
    {
    }
}
