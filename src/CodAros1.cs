/*
 * Same as CodAros but bound to D, so two emitters can be placed and driven independently.
 */
using UnityEngine;

public class CodAros1 : MonoBehaviour
{
    public float radius = 5f;
    public float power = 10f;

    void Start()
    {
       
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.D))
        {
            Vector3 explosionPos = transform.position;
            // A body with several colliders is found several times and pushed once per collider.
            Collider[] hitColliders = Physics.OverlapSphere(explosionPos, radius);

            foreach (Collider hit in hitColliders)
            {
                Rigidbody rb = hit.GetComponent<Rigidbody>();

                if (rb != null)
                {
                    rb.AddExplosionForce(power, explosionPos, radius, 3.0f);
                }
            }
        }
    }
}
