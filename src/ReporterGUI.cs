/*
 * Passes each OnGUI call to the Reporter component on the same GameObject, which Awake caches.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{

    Reporter reporter;

    public ReporterGUI()
    {

    }

    void Awake()
    {
        //get the reporter object
        reporter = gameObject.GetComponent<Reporter>();
    }

    void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
