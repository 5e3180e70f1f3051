/*
 * Runs an enemy that attacks the object named Player. Update checks range and casts a ray toward
 * the player, and it calls Attack only when the first collider hit is tagged Player. Attack drains
 * the static GunHanddle.health, shows pe, and moves and turns the enemy. On a fireRate timer it
 * also toggles the blood overlay that OnGUI draws and plays a one-shot sound. When the player is
 * out of range or a different collider is hit first, pe and the overlay are hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class tankaii : MonoBehaviour {
    public Transform player;
    public float attackDist = 5f;
    public float fireRate = 0.5f;
    private float nextFire = 0.0f; //مشخص می کند که اسلحه دشمن چند ثانیه بعد شلیک می شود
    private float damage = 5f;
    public float firedis = 10f;
    public float localSpeed = 5f;
    public Transform enemy;
    public AudioClip enemyattack;
    private RaycastHit hit;
    public Texture blood;
    public bool isDrawBloodTexture = true;
    public Renderer pe;
    // Use this for initialization
    void Start () {
        // GameObject.Find returns null when no object has this name, so reading .transform would
        // then throw.
        player = GameObject.Find("Player").transform;
        pe.GetComponent<Renderer>().enabled = false;
        isDrawBloodTexture = false;
    }

    void OnGUI()
    {
        if (isDrawBloodTexture == true)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
        }
        else // اگر ترو نبود
        {
            isDrawBloodTexture = false; //خونابه را قرار نده
        }
    }
    void Update () {
        // Example: with attackDist 5, a player 4 units away goes on to the sight check.
        if (Vector3.Distance(player.position, enemy.position) <= attackDist)
        {
            Vector3 dir = player.transform.position - enemy.transform.position;
            // A ray that hits nothing changes neither the renderer nor the flag, so both keep last
            // frame's state.
            if (Physics.Raycast(transform.position, dir, out hit))
            {
                if (hit.collider.tag == "Player")
                {
                    Attack();
                }
                else
                {
                    pe.GetComponent<Renderer>().enabled = false;
                    isDrawBloodTexture = false;
                }
            }
        }
        else
        {
            pe.GetComponent<Renderer>().enabled = false;
            isDrawBloodTexture = false;
        }

    }
    void Attack()
    {
        // Scaled by frame time: damage 5 removes 5 health per second, about 0.083 per frame at 60
        // fps.
        GunHanddle.health -= damage * Time.deltaTime;
        pe.GetComponent<Renderer>().enabled = true;
        // localMove is computed before the checks below change localSpeed, so a new speed only
        // takes effect next frame.
        Vector3 localMove = enemy.TransformDirection(0f, 0f, localSpeed);
            GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + localMove * Time.deltaTime);
        if (Vector3.Distance(enemy.position, player.position) <= firedis)
        {
            localSpeed = 0f;
        }
        else if (Vector3.Distance(enemy.position, player.position) >= firedis)
        {
            localSpeed = 4f;
            GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + localMove * Time.deltaTime);
        }

        enemy.rotation = Quaternion.Slerp(enemy.rotation, Quaternion.LookRotation(player.position - enemy.position), Time.deltaTime * 9f);//می چرخاند
        enemy.eulerAngles = new Vector3(0f, enemy.eulerAngles.y, 0f);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        // With fireRate 0.5, a shot at time 3.2 blocks the next one until after 3.7, and the
        // toggle shows the blood overlay on every other shot.
        if (Time.time > nextFire)
        {
            nextFire = Time.time + fireRate;
            isDrawBloodTexture = !isDrawBloodTexture;
            PlayAudioClip(enemyattack, transform.position, 0.5F);
        }
    }

    void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        var tempGO = new GameObject("One shot audio"); // create the temp object
        tempGO.transform.position = position; // set its position
        var aSource = tempGO.AddComponent<AudioSource>(); // add an audio source
        aSource.clip = clip; // define the clip
        aSource.volume = volume;
        aSource.minDistance = 20f;
        aSource.Play();

        // destroy the object after clip duration
        Destroy(tempGO, clip.length);
    }

}
