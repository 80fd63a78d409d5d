// Stand-in for the Super Text Mesh text renderer: a component holding its text and colours, told
// when a font texture it uses is rebuilt, and the sub-mesh data its shared materials are made from.
// Nothing is drawn.
using UnityEngine;

public class SuperTextMesh : MonoBehaviour, IFontUpdateHandler
{
    public string text = string.Empty;
    public Color color = Color.white;
    public Color effectColor = Color.black;

    public void FontTextureChanged()
    {
    }
}

/// <summary>
/// What one sub-mesh is drawn with. AsMaterial makes a new material from them each time.
/// </summary>
public class SubMeshData
{
    public Material refMat;
    public Texture refTex;
    public Font refFont;
    public Texture refMask;
    public FilterMode refFilter;

    public Material AsMaterial
    {
        get
        {
            Material mat = new Material();
            mat.shader = refMat != null ? refMat.shader : null;
            mat.mainTexture = refTex;
            return mat;
        }
    }
}
