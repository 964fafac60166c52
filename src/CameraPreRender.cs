/*
 * Forwards the attached camera's pre-cull callback to every handler subscribed to the static
 * onPreCull delegate.
 */
using UnityEngine;

public class CameraPreRender : MonoBehaviour {
    public delegate void PreCullEvent();

    public static PreCullEvent onPreCull;

    void OnPreCull(){
        if(onPreCull != null){
            onPreCull();
        }
    }
}
