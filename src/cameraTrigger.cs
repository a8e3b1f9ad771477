using UnityEngine;

public class cameraTrigger : MonoBehaviour
{
    public Transform mainCamera;
    public Transform activeChild;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Entering switches the view by deactivating every child of mainCamera, then enabling
    /// activeChild.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            for (int i = 0; i < mainCamera.childCount; i++)
            {
                mainCamera.GetChild(i).gameObject.SetActive(false);
            }
            // Runs after the loop, so activeChild stays enabled even if it is one of those
            // children.
            activeChild.gameObject.SetActive(true);
        }
    }
}
