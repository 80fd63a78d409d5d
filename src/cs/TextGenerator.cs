using System.Collections.Generic;
using UnityEngine;

namespace cs
{
    /// <summary>
    /// Lays out the text last given to GenerateTextMesh with textData: lines split at '\n' and,
    /// with HorizontalWrapMode.Wrap, at the rect's width (after a space where there is one), each
    /// character a quad as wide as the font's advance and a line high, the block placed in the
    /// object's rect by the alignment. Sizes are in pixels (the font size times the TextGraphic's
    /// pixelsPerUnit); the mesh is in the object's units.
    /// </summary>
    public class TextGenerator
    {
        private string m_strText = string.Empty;
        private GameObject m_obj = null;
        private bool m_bValid = false;
        private Font m_font = null;
        private int m_nSize = 0;

        public TextData textData { get; set; }

        /// <summary>
        /// The characters are requested from the font again before the next use, as after a font
        /// texture rebuild.
        /// </summary>
        public void Invalidate()
        {
            m_bValid = false;
        }

        public void GetAllFonts(List<Font> a_arrFonts)
        {
            a_arrFonts.Clear();
            if (textData != null && textData.font != null)
            {
                a_arrFonts.Add(textData.font);
            }
        }

        public float GetPreferredWidth()
        {
            float fWidest = 0f;
            foreach (string strLine in _Prepare())
            {
                fWidest = Mathf.Max(fWidest, _LineWidth(strLine));
            }
            return fWidest;
        }

        public float GetPreferredHeight()
        {
            return _Wrap(_Prepare()).Count * _LineHeight();
        }

        public void GenerateTextMesh(string a_strText, GameObject a_obj, Mesh a_mesh)
        {
            if (a_strText != m_strText || a_obj != m_obj)
            {
                m_strText = a_strText ?? string.Empty;
                m_obj = a_obj;
                m_bValid = false;
            }
            List<string> arrLines = _Wrap(_Prepare());
            float fScale = _Scale();
            float fLineHeight = _LineHeight();
            RectTransform rt = a_obj.transform as RectTransform;
            Rect rect = rt != null ? rt.rect : new Rect();
            Vector2 pivot = TextGraphic.GetTextAnchorPivot(textData.alignment);
            float fTop = (rect.yMin + rect.height * pivot.y) * fScale + arrLines.Count * fLineHeight * (1f - pivot.y);
            List<Vector3> listVertices = new List<Vector3>();
            List<int> listTriangles = new List<int>();
            for (int i = 0; i < arrLines.Count; i++)
            {
                float fX = (rect.xMin + rect.width * pivot.x) * fScale - _LineWidth(arrLines[i]) * pivot.x;
                float fY = fTop - (i + 1) * fLineHeight;
                foreach (char ch in arrLines[i])
                {
                    CharacterInfo info;
                    if (!textData.font.GetCharacterInfo(ch, out info, _Size(), textData.fontStyle))
                    {
                        continue;
                    }
                    int nFirst = listVertices.Count;
                    listVertices.Add(new Vector3(fX, fY) / fScale);
                    listVertices.Add(new Vector3(fX, fY + fLineHeight) / fScale);
                    listVertices.Add(new Vector3(fX + info.advance, fY + fLineHeight) / fScale);
                    listVertices.Add(new Vector3(fX + info.advance, fY) / fScale);
                    listTriangles.AddRange(new int[] { nFirst, nFirst + 1, nFirst + 2, nFirst + 2, nFirst + 3, nFirst });
                    fX += info.advance;
                }
            }
            a_mesh.Clear();
            a_mesh.vertices = listVertices.ToArray();
            a_mesh.triangles = listTriangles.ToArray();
        }

        /// <summary>
        /// The lines, after requesting their characters from the font when invalid or when the font
        /// or size changed; none without a font.
        /// </summary>
        private string[] _Prepare()
        {
            if (textData == null || textData.font == null)
            {
                return new string[0];
            }
            if (!m_bValid || m_font != textData.font || m_nSize != _Size())
            {
                m_bValid = true;
                m_font = textData.font;
                m_nSize = _Size();
                m_font.RequestCharactersInTexture(m_strText, m_nSize, textData.fontStyle);
            }
            return m_strText.Split('\n');
        }

        /// <summary>
        /// The lines broken where they would pass the rect's width, at the last space before that
        /// point or else at the character that does not fit; unchanged unless wrapping.
        /// </summary>
        private List<string> _Wrap(string[] a_arrLines)
        {
            List<string> listLines = new List<string>();
            RectTransform rt = m_obj != null ? m_obj.transform as RectTransform : null;
            foreach (string strLine in a_arrLines)
            {
                int nStart = 0;
                int nSpace = -1;
                for (int i = 0; i < strLine.Length; i++)
                {
                    if (strLine[i] == ' ')
                    {
                        nSpace = i;
                    }
                    else if (textData.horizontalOverflow == HorizontalWrapMode.Wrap && rt != null && i > nStart && _LineWidth(strLine.Substring(nStart, i + 1 - nStart)) > rt.rect.width * _Scale())
                    {
                        int nEnd = nSpace > nStart ? nSpace : i;
                        listLines.Add(strLine.Substring(nStart, nEnd - nStart));
                        nStart = nEnd == nSpace ? nEnd + 1 : nEnd;
                    }
                }
                listLines.Add(strLine.Substring(nStart));
            }
            return listLines;
        }

        private float _Scale()
        {
            TextGraphic graphic = m_obj != null ? m_obj.GetComponent<TextGraphic>() : null;
            return graphic != null ? graphic.pixelsPerUnit : 1f;
        }

        private int _Size()
        {
            return (int)(textData.fontSize * _Scale() + 0.5f);
        }

        private float _LineHeight()
        {
            return _Size() * textData.lineSpacing;
        }

        private float _LineWidth(string a_strLine)
        {
            float fWidth = 0f;
            foreach (char ch in a_strLine)
            {
                CharacterInfo info;
                if (textData.font.GetCharacterInfo(ch, out info, _Size(), textData.fontStyle))
                {
                    fWidth += info.advance;
                }
            }
            return fWidth;
        }
    }
}
