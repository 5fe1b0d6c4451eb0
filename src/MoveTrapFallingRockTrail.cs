/*
 * Moves this object along local x each frame at the ArrowMoveSpeed of the Trap_Script on the
 * FallingRock-tagged object, and schedules its removal after its DestroyArrowAfter.
 */
using UnityEngine;

public class MoveTrapFallingRockTrail : MonoBehaviour {
    
    private Trap_Script Trap_Script_Class;

    void Start () 
    {
        Trap_Script_Class = GameObject.FindGameObjectWithTag("FallingRock").GetComponent<Trap_Script>();
    }
	
	void Update () 
    {
        transform.Translate(Vector3.right * Time.deltaTime * Trap_Script_Class.ArrowMoveSpeed);
        Destroy(this.gameObject, Trap_Script_Class.DestroyArrowAfter);
	}
}
