/*
 * Only logs a warning at Start that this component is in use.
 */
using UnityEngine;

public class ResultUI : MonoBehaviour {
    void Start() {
        Debug.LogWarning( "ResultUI.cs file is using." );
    }
}
