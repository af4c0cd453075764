using UnityEngine;

/// <summary>
/// Unity calls Start once and Update every frame; both are empty here.
/// </summary>
public class QuitPopUp : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {

    }
}
