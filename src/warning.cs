using UnityEngine;

public class warning : MonoBehaviour
{


    public Transform warnig;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows the warning only while the "Player"-tagged collider is inside this trigger.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            warnig.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Hides the warning again as the player leaves.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            warnig.gameObject.SetActive(false);
        }
    }
}
