/*
 * Moves the block by copying velocity into its Rigidbody2D gravity scale each frame, and flips
 * both its y scale and the sign of velocity whenever a linecast between the two sight points hits
 * a detectWhat layer.
 */
using UnityEngine;

public class MovingBlock : MonoBehaviour 
{
    public float velocity = 1;
    public Transform SightStart;
    public Transform SightEnd;
    public LayerMask detectWhat;
    public bool colliding;
    private Animation anim;
    private Player_script player;
    private GameMaster GameMasterClass;

	void Start () 
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player_script>();
        GameMasterClass = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
        anim = GetComponent<Animation>();
        // Global physics setting that lets the sight linecast report colliders it starts inside.
        Physics2D.queriesStartInColliders = true;
    }

    void Update()
    {
        GetComponent<Rigidbody2D>().gravityScale = velocity;
        colliding = Physics2D.Linecast(SightStart.position, SightEnd.position, detectWhat);
        if (colliding)
        {
            transform.localScale = new Vector2(transform.localScale.x, transform.localScale.y * -1);
            velocity *= -1;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta; 
    }
}
