/*
 * Relays two public flags to the sibling UnitScript in Update, bochi first: bochi ends an attack,
 * bochid ends an animation, and when both are set bochid waits a frame.
 */
using UnityEngine;

public class AnimScript : MonoBehaviour {

    private UnitScript un;

    public bool bochi; 
    public bool bochid;

    // Use this for initialization
    void Awake() {
        bochi = false;
        un = GetComponent<UnitScript>();
    }
    void Bochi() {
        un.EndAttack();

    }
    void Bochid() {
        un.EndAnim();

    }
    // Update is called once per frame
    void Update () {

        if (bochi)
        {
            // Cleared before the call so each setting fires once.
            bochi = false;
            Bochi();
        }else if(bochid)
        {
            bochid = false;
            Bochid();

        }
	}

}
