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

        public float spacing
        {
            get { return m_spacing; }
            set
            {
                // Equal values return early so the mesh is not rebuilt without need.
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
            // Spacing is in hundredths of the font size. For example, spacing 10 at size 40 moves
            // each letter 4 units.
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
                // Centred lines shift left by half their added width. For example, 5 characters at
                // 4 units give 0.5 × 4 × 4 = 8.
                float lineOffset = (line.Length - 1)*letterSpacing*letterOffset;
                for (int i = 0; i < line.Length; i++)
                {
                    // Each character owns four consecutive vertices.
                    int startIndex = currentChar * 4;
                    int endIndex = startIndex + 1;
                    int topRight = startIndex + 2;
                    int bottomRight = startIndex + 3;
                    // Stop when the mesh has fewer quads than characters, so indexing never runs
                    // past the list.
                    if (bottomRight > verts.Count - 1)
                        return;
                    UIVertex character1 = verts[startIndex];
                    UIVertex character2 = verts[endIndex];
                    UIVertex character3 = verts[topRight];
                    UIVertex character4 = verts[bottomRight];
                    pos = Vector3.right * (letterSpacing * i - lineOffset);

                    character1.position += pos;
                    character2.position += pos;
                    character3.position += pos;
                    character4.position += pos;

                    verts[startIndex] = character1;
                    verts[endIndex] = character2;
                    verts[topRight] = character3;
                    verts[bottomRight] = character4;

                    currentChar++;
                }
                // This skips the quad counted for the newline that Split removed.
                currentChar ++;
            }
        }
    }
}
