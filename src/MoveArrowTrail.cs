/*
 * Each frame slides this object along its local x axis at the weapon script's ArrowMoveSpeed and
 * schedules its removal after DestroyArrowAfter seconds.
 */
using UnityEngine;

public class MoveArrowTrail : MonoBehaviour {

    private Arrow_WeaponScript Weapon_Script;

	void Start () 
    {
        Weapon_Script = GameObject.FindGameObjectWithTag("Arrow_WeaponScript").GetComponent<Arrow_WeaponScript>();
    }
	
	void Update () 
    {
        transform.Translate(Vector3.right * Time.deltaTime * Weapon_Script.ArrowMoveSpeed);
        Destroy(this.gameObject, Weapon_Script.DestroyArrowAfter);
	}
}
