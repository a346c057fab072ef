using UnityEngine;
using System.Collections;
public class ShootingRange : MonoBehaviour
{
    public int totalHit;
    /// <summary>
    /// Static, so it is shared by all targets; Start resets it on each scene load.
    /// </summary>
    private static int totalTargets = 0;
    public GameObject EndPoint;
    bool standing = true;
    void Start()
    {
        totalTargets = 0;
    }

    void Update()
    {
       
    }

    //Damage
    void OnTriggerEnter(Collider obj)
    {
        if (obj.tag == "Bullet")
        {
            totalHit++;
            Destroy(obj.gameObject);
            // The target falls on the 11th hit; standing makes it count only once.
            if (totalHit > 10 && standing)
            {
                totalTargets++;
                standing = false;
                gameObject.AddComponent<Rigidbody>();
                StartCoroutine("Kinematic_on");
                if(totalTargets > 4)
                {
                    EndPoint.SetActive(true);
                }
            }

        }

    }
    IEnumerator Kinematic_on()
    {
        // The target falls under physics for 5 seconds, then freezes.
        yield return new WaitForSeconds(5);
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }
}
