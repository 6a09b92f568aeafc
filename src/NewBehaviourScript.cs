using UnityEngine;

/// <summary>
/// Both Unity callbacks below have empty bodies, so attaching this component has no effect.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {
    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
