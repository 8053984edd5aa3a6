using UnityEngine;

public class FlyingBird : MonoBehaviour
{
    Vector3 startPoint;
    Quaternion rotation;
    Vector3 radius;
    float currentRotation;
    int radiusSize;
    // Start is called before the first frame update
    void Start()
    {
        //nastavenie okruhu a smeru letu
        startPoint = new Vector3(UnityEngine.Random.Range(-25f, 25f), UnityEngine.Random.Range(5f, 10f), UnityEngine.Random.Range(-25f, 25f));

        // The integer overload excludes the maximum, so the radius is 10 to 29.
        radiusSize = UnityEngine.Random.Range(10, 30);

        radius = new Vector3(radiusSize, 0f, 0f);

		AudioController.Play("Crow");

    }

    // Update is called once per frame
    void Update()
    {
        //pohyb do kruhu
        currentRotation += Time.deltaTime * (80 / (radiusSize/5));
        
        rotation.eulerAngles = new Vector3(0f, currentRotation, 0f);

        transform.position = startPoint + rotation * radius;

        transform.rotation = rotation;
    }
}
