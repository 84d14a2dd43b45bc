/*
 * Spreads the characters of a UI Text apart by moving each character's four vertices to the right,
 * then shifting the whole line back according to its alignment. The code expects the mesh to list
 * one four-vertex quad per character of text.text, in order, and skips one quad for each newline.
 */
using System.Collections.Generic;
using UnityEngine.Serialization;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseVertexEffect
    {
        [SerializeField]
        private float m_spacing;
        protected LetterSpacing()
        { }

        /// <summary>
        /// Setting a new value marks the graphic's vertices dirty so ModifyVertices runs again;
        /// setting the current value does nothing.
        /// </summary>
        public float spacing
        {
            get { return m_spacing; }
            set
            {
                if (m_spacing == value) return;
                m_spacing = value;
                if (graphic != null)
                    graphic.SetVerticesDirty();
            }
        }

        public override void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;

            Text text = GetComponent<Text>();
            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            string[] lines = text.text.Split('\n');

            Vector3 pos;
            // Spacing is a percentage of the font size, e.g. spacing 10 at size 20 gives 2 units
            // between characters.
            float letterSpacing = spacing*text.fontSize/100;
            float letterOffset = 0;
            int currentChar = 0;

            switch (text.alignment)
            {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    letterOffset = 0f;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    letterOffset = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    letterOffset = 1f;
                    break;
            }

            for (int lineCounter = 0; lineCounter < lines.Length; lineCounter++)
            {
                string line = lines[lineCounter];
                // Shifts the line left by a share of its added width. A centered "abc" with 2-unit
                // spacing gets offset 2, so its characters move by -2, 0 and +2.
                float lineOffset = (line.Length - 1)*letterSpacing*letterOffset;
                for (int i = 0; i < line.Length; i++)
                {
                    int idx1 = currentChar * 4;
                    int idx2 = idx1 + 1;
                    int idx3 = idx1 + 2;
                    int idx4 = idx1 + 3;
                    // Stops once the quad for this character is not fully present in the list.
                    if (idx4 > verts.Count - 1)
                        return;
                    UIVertex vert1 = verts[idx1];
                    UIVertex vert2 = verts[idx2];
                    UIVertex vert3 = verts[idx3];
                    UIVertex vert4 = verts[idx4];
                    pos = Vector3.right * (letterSpacing * i - lineOffset);

                    vert1.position += pos;
                    vert2.position += pos;
                    vert3.position += pos;
                    vert4.position += pos;

                    // UIVertex is a struct, so the edited copies must be written back into the
                    // list.
                    verts[idx1] = vert1;
                    verts[idx2] = vert2;
                    verts[idx3] = vert3;
                    verts[idx4] = vert4;

                    currentChar++;
                }
                // Skips the quad belonging to the newline that ended this line.
                currentChar ++;
            }
        }
    }
}
