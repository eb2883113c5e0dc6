/*
 * Drives a chicken enemy with an integer state machine. Each frame Update picks a state from the
 * distance to the player, runs that state's step, then turns and moves toward targetPosition.
 * SetState sets the move speed and animation clip for a state and ignores a call for the state
 * already held. timethink, idle_cd and attack_cd count frames, not seconds. A finished attack
 * lowers the player's life through GameManager and calls SetInLifeFlag(false); the flag is set
 * back to true once the chicken is beyond TrackDis.
 */
using UnityEngine;

public class ChickenEnemy : MonoBehaviour
{
    public const int WALK = 1;
    public const int RUN = 2;
    public const int CLAWSATTACK = 3;
    public const int JUMPATTACK = 4;
    public const int BITE = 5;
    public const int GETHIT = 6;
    public const int IDLE = 7;
    public const int ATTACKIDLE = 8;
    public const int RUNBACK = 9;
    /// <summary>
    /// This field is static, so the first chicken's lookup of the Player object is reused by every
    /// chicken.
    /// </summary>
    static Transform player = null;
    /// <summary>
    /// Below AttackMinDis the chicken backs off, up to AttackDis it attacks, up to TrackDis it
    /// chases, and beyond that it wanders. At an exact band edge no branch matches and the state is
    /// kept.
    /// </summary>
    public float AttackDis = 8f;
    public float AttackMinDis = 5f;
    public float TrackDis = 30f;
    /// <summary>
    /// This clip name is cross-faded every frame in Update and is changed only through SetState.
    /// </summary>
    private string action = "walk";
    private int state = WALK;
    public int damage = 24;
    public float Speed = 3f;
    public Transform Myself;
    public AudioClip[] footstepSound;
    public Vector3 targetPosition;
    public int timethink;
    /// <summary>
    /// Frames left before the next attack: 10 on entering attack range and 40 after a landed hit.
    /// </summary>
    public int attack_cd;
    public int idle_cd;
    int runTime;
    int rand;
    bool letgo;

    // Use this for initialization
    void Start()
    {
        if (player == null)
            player = GameObject.Find("Player").transform;
        Myself.animation.CrossFade("walk", 0.3f);
    }

    // Update is called once per frame
    void Update()
    {
        // The cross-fade is issued every frame, so a state change made later in this Update shows
        // its clip from the next frame on.
        Myself.animation.CrossFade(action, 0.2f);

        Vector3 tarPosi = player.position;
        float dis = Vector3.Distance(tarPosi, transform.position);
        if (dis < AttackDis && dis > AttackMinDis)
        {
            // Coming from any non-attack state starts a 10-frame wait, and an attack already under
            // way is not restarted.
            if (state != ATTACKIDLE && state != CLAWSATTACK && state != JUMPATTACK && state != BITE)
            {
                attack_cd = 10;
                SetState(ATTACKIDLE);
            }
        }
        else if (dis < AttackMinDis)
        {
            SetState(RUNBACK);
        }
        else if (dis < TrackDis && dis > AttackDis)
        {
            SetState(RUN);
        }
        else if (dis > TrackDis)
        {
            // An idle pause runs out its idle_cd first.
            if (state != IDLE)
                SetState(WALK);
            // letgo is set when this chicken lands a hit. The life flag goes back to true only
            // after the chicken moves out of range.
            if (letgo)
            {
                GameManager.instance.SetInLifeFlag(true);
                letgo = false;
            }
        }
        switch (state)
        {
            case WALK:
                {
                    if (timethink <= 0)
                    {
                        if (GameObject.Find("Spawner/ChickenSpawner"))
                        {
                            // The wander goal lies within 200 units on each horizontal axis of the
                            // spawner, or of the chicken itself when no spawner exists. Example: a
                            // spawner at the origin gives x and z from -200 to 199.
                            targetPosition = GameObject.Find("Spawner/ChickenSpawner").transform.position + new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
                        }
                        else
                        {
                            targetPosition = transform.position + new Vector3(Random.Range(-200, 200), 0, Random.Range(-200, 200));
                        }
                        // The chicken first idles for idle_cd frames (100 to 149). It then walks
                        // toward the goal for timethink frames (100 to 499) before picking a new
                        // goal.
                        timethink = Random.Range(100, 500);
                        idle_cd = Random.Range(100, 150);
                        SetState(IDLE);
                    }
                    else
                    {
                        timethink--;
                    }
                    break;
                }
            case RUN:
                {
                    targetPosition = tarPosi;
                    break;
                }
            case CLAWSATTACK:
            case JUMPATTACK:
            case BITE:
                {
                    targetPosition = tarPosi;
                    // Damage lands once the clip is 90% played, followed by a 40-frame wait.
                    // Example: with damage 24 the call is Random.Range(21, 26), so the player
                    // loses 21 to 25 life.
                    if (dis <= AttackDis && Myself.animation[action].normalizedTime >= 0.9f)
                    {
                        rand = Random.Range(3, 6);
                        GameManager.instance.SetLife(Random.Range((int)(damage * 0.9f), (int)(damage * 1.1f)));
                        GameManager.instance.SetInLifeFlag(false);
                        letgo = true;
                        SetState(ATTACKIDLE);
                        attack_cd = 40;
                    }
                    break;
                }
            // Nothing in this class enters GETHIT; once it is set through SetState, it returns to
            // RUN when getHit is 90% played.
            case GETHIT:
                {
                    if (Myself.animation["getHit"].normalizedTime >= 0.9f)
                    {
                        SetState(RUN);
                    }
                    break;
                }
            case ATTACKIDLE:
                {
                    if (attack_cd <= 0)
                    {
                        // The int upper bound is exclusive, so this picks CLAWSATTACK, JUMPATTACK
                        // or BITE.
                        SetState(Random.Range(CLAWSATTACK, BITE + 1));
                    }
                    else
                    {
                        attack_cd--;
                    }
                    break;
                }
            case IDLE:
                {
                    if (idle_cd <= 0)
                    {
                        SetState(WALK);
                    }
                    else
                    {
                        idle_cd--;
                    }
                    break;
                }
            case RUNBACK:
                {
                    // Backs away from the player.
                    targetPosition = transform.position + (transform.position - tarPosi).normalized * 5f;
                    break;
                }
        }
        // Flattening the goal to the chicken's height keeps turning and movement horizontal.
        targetPosition.y = transform.position.y;
        Quaternion tarR = Quaternion.LookRotation((targetPosition - transform.position).normalized);
        // While retreating or waiting to attack, the chicken keeps its facing, so it backs off
        // without turning around.
        if (state != RUNBACK && state != ATTACKIDLE)
        {
            transform.rotation = Quaternion.Lerp(transform.rotation, tarR, Time.deltaTime * 5f);
        }
        // MoveTowards never overshoots targetPosition, and at Speed 0 the chicken stays in place.
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * Speed);
    }

    public void SetState(int state)
    {
        // Repeat calls for the current state do nothing, so Update can request a state every frame
        // without resetting speed or clip.
        if (this.state == state) return;

        this.state = state;
        switch (state)
        {
            case WALK:
                // Walk, run and retreat all move at 0.2 units per second, and all three attack
                // states play runAngry.
                Speed = 0.2f;
                action = "walk";
                break;
            case RUN:
                Speed = 0.2f;
                action = "run";
                break;
            case CLAWSATTACK:
                Speed = 0f;
                action = "runAngry";
                break;
            case JUMPATTACK:
                Speed = 0f;
                action = "runAngry";
                break;
            case BITE:
                Speed = 0f;
                action = "runAngry";
                break;
            case GETHIT:
                Speed = 0f;
                action = "getHit";
                break;
            case IDLE:
                Speed = 0f;
                action = "idleEat";
                break;
            case ATTACKIDLE:
                Speed = 0f;
                action = "idleEat";
                break;
            case RUNBACK:
                Speed = 0.2f;
                action = "run";
                break;
        }
    }
}
