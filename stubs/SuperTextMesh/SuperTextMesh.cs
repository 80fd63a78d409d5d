// Stand-in for the Super Text Mesh text renderer: a component holding its text and colours.
using UnityEngine;

public class SuperTextMesh : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
    public Color effectColor = Color.black;
}
