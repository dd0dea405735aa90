using UnityEngine;

public class ComponentFactoryStarterBehaviour : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so the factory exists before any Start method runs.
    /// </summary>
    void Awake ()
    {
        // This code will set the default component factory.
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
    
}
