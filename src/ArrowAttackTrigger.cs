/*
 * Turns an arrow's trigger contact into damage. When its 2D trigger touches a solid collider
 * tagged Enemy_1 through Enemy_27, it sends a Damage message up that collider's hierarchy with the
 * amount set for that tag. It then destroys the object that this component's transform hangs
 * under. All of the work happens in OnTriggerEnter2D, which Unity calls on contact, and the
 * per-tag amounts are public ints meant to be set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowAttackTrigger : MonoBehaviour {

    /// <summary>
    /// Damage passed for tag Enemy_1. The fields that follow pair up the same way,
    /// ArrowDamage_To_EnemyN with tag Enemy_N for N up to 27. A field left unset stays 0, so a hit
    /// still destroys the arrow but sends Damage with 0.
    /// </summary>
    public int ArrowDamage_To_Enemy1;

    public int ArrowDamage_To_Enemy2;

    public int ArrowDamage_To_Enemy3;

    public int ArrowDamage_To_Enemy4;

    public int ArrowDamage_To_Enemy5;

    public int ArrowDamage_To_Enemy6;

    public int ArrowDamage_To_Enemy7;

    public int ArrowDamage_To_Enemy8;

    public int ArrowDamage_To_Enemy9;

    public int ArrowDamage_To_Enemy10;

    public int ArrowDamage_To_Enemy11;

    public int ArrowDamage_To_Enemy12;

    public int ArrowDamage_To_Enemy13;

    public int ArrowDamage_To_Enemy14;

    public int ArrowDamage_To_Enemy15;

    public int ArrowDamage_To_Enemy16;

    public int ArrowDamage_To_Enemy17;

    public int ArrowDamage_To_Enemy18;

    public int ArrowDamage_To_Enemy19;

    public int ArrowDamage_To_Enemy20;

    public int ArrowDamage_To_Enemy21;

    public int ArrowDamage_To_Enemy22;

    public int ArrowDamage_To_Enemy23;

    public int ArrowDamage_To_Enemy24;

    public int ArrowDamage_To_Enemy25;

    public int ArrowDamage_To_Enemy26;

    public int ArrowDamage_To_Enemy27;

    /// <summary>
    /// Unity calls this once when another 2D collider enters this object's trigger, passing it as
    /// col. The 27 checks run in order, but a collider carries one tag, so at most one of them can
    /// match. A collider whose tag is none of Enemy_1 to Enemy_27 leaves the arrow untouched and
    /// flying. Example: a solid collider tagged Enemy_3, with ArrowDamage_To_Enemy3 set to 25, gets
    /// Damage(25), and the arrow's parent object is removed.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D col)
    {
        // Colliders that are themselves triggers are skipped, so the arrow passes through other
        // trigger volumes and reacts only to solid colliders. An enemy's trigger zones therefore
        // neither take damage nor use up the arrow.
        if (!col.isTrigger && col.CompareTag("Enemy_1"))
        {
            // SendMessageUpwards calls a method named Damage, with the int, on every MonoBehaviour
            // of the collider's GameObject and of its parents. The receiver may therefore sit on
            // the enemy's root rather than on the collider itself. With the default options, Unity
            // logs an error if nothing there has such a method.
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy1);
            // The arrow is the parent of this object, so this component must sit on a child, and
            // destroying the parent removes the whole arrow including this child. Unity carries
            // out Destroy at the end of the frame, so the remaining checks below still run, but
            // none can match the same tag again.
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_2"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy2);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_3"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy3);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_4"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy4);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_5"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy5);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_6"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy6);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_7"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy7);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_8"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy8);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_9"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy9);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_10"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy10);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_11"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy11);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_12"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy12);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_13"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy13);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_14"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy14);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_15"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy15);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_16"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy16);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_17"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy17);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_18"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy18);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_19"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy19);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_20"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy20);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_21"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy21);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_22"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy22);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_23"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy23);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_24"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy24);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_25"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy25);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_26"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy26);
            Destroy(transform.parent.gameObject);
        }

        if (!col.isTrigger && col.CompareTag("Enemy_27"))
        {
            col.SendMessageUpwards("Damage", ArrowDamage_To_Enemy27);
            Destroy(transform.parent.gameObject);
        }
    }
}
