using UnityEngine;

public class stargetting : MonoBehaviour
{


    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Needs a trigger collider and a Rigidbody on one side to fire.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("point"))
        {
            // Hidden, not destroyed.
            other.gameObject.SetActive(false);
        }
    }

}
