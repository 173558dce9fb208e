/*
 * When the scene starts, spawns NumberOfNPC yellow "@" labels at the origin. It uses TextMeshPro
 * components when SpawnType is 0 and legacy TextMesh components for any other value.
 */
using UnityEngine;

namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {

        public int SpawnType = 0;
        public int NumberOfNPC = 12;
        public Font TheFont;


        void Awake()
        {

        }

        // Use this for initialization
        void Start()
        {
            // Every object is placed at (0,0,0), so with the default count of 12 they overlap
            // exactly.
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)  // NPC Prefabs
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMeshPro floatingText = go.AddComponent<TextMeshPro>();
                    floatingText.alignment = TextAlignmentOptions.Center;
                    floatingText.fontSize = 96;
                    floatingText.text = "@";
                    // Color32(255, 255, 0, 255) is opaque yellow, the same in both branches.
                    floatingText.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0, 0);

                    TextMesh textMesh = go.AddComponent<TextMesh>();
                    // TheFont must be assigned when SpawnType is nonzero. Its material goes on the
                    // renderer so the mesh draws with that font's glyph texture.
                    textMesh.GetComponent<Renderer>().sharedMaterial = TheFont.material;
                    textMesh.font = TheFont;
                    textMesh.anchor = TextAnchor.MiddleCenter;
                    textMesh.fontSize = 96;
                    textMesh.color = new Color32(255, 255, 0, 255);
                    textMesh.text = "@";
                }
            }
        }
    }
}
