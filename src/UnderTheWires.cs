/*
 * Lets the player pass under barbed wire. When the player enters the trigger of the object named
 * BarbWires, a button appears. Clicking it disables the blocking mesh collider and swaps in the
 * barb Animator controller. Leaving the trigger hides the button, enables the collider again and
 * restores the combat controller.
 */
using UnityEngine;

public class UnderTheWires : MonoBehaviour
{
    public RuntimeAnimatorController animCombat;
    public RuntimeAnimatorController animBarb;
    public GameObject Player;
    public GameObject barbBtn;
    public MeshCollider WiresCollider;

	// Use this for initialization
	void Start ()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update ()
    {
	    
	}
    void OnTriggerEnter(Collider obj)
    {
        // Because of this name check, any other object carrying this script ignores trigger
        // events.
        if (gameObject.name == "BarbWires")
        {
            if (obj.tag == "Player")
            {
                barbBtn.SetActive(true);
                WiresCollider.enabled = true;
            }
        }
       
    }
    void OnTriggerExit(Collider obj)
    {
        if (gameObject.name == "BarbWires")
        {
            if (obj.tag == "Player")
            {
                barbBtn.SetActive(false);
                // Once out, the wires block again and combat animations return.
                WiresCollider.enabled = true;
                Player.GetComponent<Animator>().runtimeAnimatorController = animCombat;
            }
        }
    }
    public void OnClickBarbWire()
    {
        WiresCollider.enabled = false;
        barbBtn.SetActive(false);
        print(Player.GetComponent<Animator>().runtimeAnimatorController.name);
        Player.GetComponent<Animator>().runtimeAnimatorController = animBarb;
    }
}
