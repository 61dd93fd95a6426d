/*
 * Plays an h-by-l sprite sheet on a material's main texture, one frame every 0.08 seconds,
 * wrapping to frame 0 after the last.
 */
using UnityEngine;

public class SequenceMap : MonoBehaviour {
    public int  h , l ;
    private float t ;
    private int index = 0;
    public Material material;
    
    // Update is called once per frame
    void Update () {
        t += Time.deltaTime;
        if(t > 0.08f) {
            t = 0;
            index++;
            if(index > (h*l-1)) {
                index = 0;
            }

            var size = new Vector2(1 / (float)h, 1 / (float)l);

            int u = index % h;
            int v = (int)((float)index / h);

            // Rows count from the top: h=4, l=2 and index 5 give u=1, v=1, size (0.25, 0.5) and
            // offset (0.25, 0).
            var offset = new Vector2(u* size.x ,1- size.y- v * size.y );
            material.SetTextureOffset("_MainTex",offset);
            material.SetTextureScale("_MainTex", size);
        }
    }
}
