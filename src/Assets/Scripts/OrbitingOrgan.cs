using UnityEngine;

public class OrbitingOrgan : MonoBehaviour
{
    public GameObject[] children;

    // Start is called before the first frame update
    void Start()
    {
        // Shows one randomly chosen child and hides the rest.
        int i = (int)(Random.value * children.Length);
        for (int j = 0; j < children.Length; j++)
        {
            children[j].SetActive(j == i);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
