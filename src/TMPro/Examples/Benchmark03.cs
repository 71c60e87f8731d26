/*
 * In Start, spawns NumberOfNPC yellow "@" labels, all stacked at the world origin, to compare text
 * rendering. A SpawnType of 0 builds TextMeshPro components, and any other value builds legacy
 * TextMesh components drawn with TheFont.
 */
using UnityEngine;


namespace TMPro.Examples
{
    public class Benchmark03 : MonoBehaviour
    {
        
        public int SpawnType;
        public int NumberOfNPC = 12;
        public Font TheFont;


        void Awake() {

        }


        // Use this for initialization
        void Start()
        {
            for (int i = 0; i < NumberOfNPC; i++)
            {
                if (SpawnType == 0)
                {
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0f, 0);
                    TextMeshPro text = go.AddComponent<TextMeshPro>();
                    text.alignment = TextAlignmentOptions.Center;
                    // Both branches use the same size, colour, centring and text, so the two
                    // renderers draw matching content.
                    text.fontSize = 96;
                    text.text = "@";
                    text.color = new Color32(255, 255, 0, 255);
                }
                else
                {
                    // This branch reads TheFont's material and font, so TheFont must be assigned
                    // whenever SpawnType is not 0.
                    GameObject go = new GameObject();
                    go.transform.position = new Vector3(0, 0f, 0);
                    TextMesh textMesh = go.AddComponent<TextMesh>();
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
