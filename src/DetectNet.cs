using UnityEngine;

public class DetectNet : MonoBehaviour
{
    Quaternion iniRot;

    // Start is called before the first frame update
    void Start()
    {
        iniRot = transform.rotation;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        this.transform.rotation = iniRot;
    }
}
