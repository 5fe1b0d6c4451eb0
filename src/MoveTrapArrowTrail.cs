/*
 * Moves this object along local x each frame at the ArrowTrap-tagged Trap_Script's ArrowMoveSpeed
 * and schedules its removal after that script's DestroyArrowAfter.
 */
using UnityEngine;

public class MoveTrapArrowTrail : MonoBehaviour {

    private Trap_Script Trap_Script_Class;

    void Start () 
    {
        Trap_Script_Class = GameObject.FindGameObjectWithTag("ArrowTrap").GetComponent<Trap_Script>();
    }
	
	void Update () 
    {
        transform.Translate(Vector3.right * Time.deltaTime * Trap_Script_Class.ArrowMoveSpeed);
        Destroy(this.gameObject, Trap_Script_Class.DestroyArrowAfter);
	}
}
