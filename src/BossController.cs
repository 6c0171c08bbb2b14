/*
 * Runs the boss fight: it loads a boss prefab picked from the saved level and zigzags it down
 * between two side points. It counts a hit each time the player touches it, until health runs out
 * or the boss lands. In FixedUpdate it tracks the line segment level with the boss and kills the
 * cat when the boss lies almost on that segment. Movement and the segment check run only on a boss
 * level after the game has started.
 */
using UnityEngine;

public class BossController : MonoBehaviour {

    public GameObject leftPoint;
    public GameObject rightPoint;
    public Vector3 nextPoint;
    public bool isHited = false;
    public LineController lineController;
    public Arqon[] lines;
    // Use this for initialization
    public float speed = 10;
    public CatController _cat;
    public BossHealthBar[] bosses;
    public BossHealthBar currentBoss;
    public int BossLvl;
    public bool endGame;
    public TextMesh textMesh;
    public GameObject bossHit;
    public GameObject tutun;
    public GameObject looseRoupe;
    public GameObject louseGround;
    public GameObject louseTxt;

    public AudioSource audioFon;
    public AudioSource audioHit;
    public AudioSource audioDeath;

    public AudioClip[] hitSounds;
    public GameObject lineParent;
    void Start () {
        nextPoint = transform.position;
        // Integer division: level 9 gives (9 + 1) / 10 - 1 = 0 and level 19 gives 1, while
        // anything below 9 gives -1, so the boss removes itself.
        BossLvl = (SavingGame._savingGame.levels.currentLvl + 1) / 10 - 1;
        if(BossLvl < 0)
        {
            Destroy(gameObject);
            return;
        }

        currentBoss = (Instantiate(Resources.Load("Bosses/" + BossLvl.ToString(), typeof(GameObject)), transform) as GameObject).GetComponent<BossHealthBar>();
        currentBoss.gameObject.SetActive(true);
        currentBoss.health = 3 + BossLvl / 5;
    }

    int currentPoint = 0;
    private Vector3 catPos;
    private Vector3 myPos;
    private Vector3 pointPos;

    // Update is called once per frame
    void Update () {
        if (!LevelDesigner.isBosLvl)
            Destroy(gameObject);
        if (LevelDesigner.isBosLvl && Pins.startedGame)
        {
            if (!endGame && _cat.isCatAlive)
            {
                

                if(Vector3.Distance(transform.position, nextPoint) < 5.1f)
                {
                    nextPoint.y -= Random.Range(2f, 5f);
                    // The next target alternates sides: a target left of x = 0 moves 10 units past
                    // the right point, otherwise 10 past the left point. Clearing isHited lets the
                    // boss be hit again on the new leg.
                    nextPoint.x = nextPoint.x < 0 ? rightPoint.transform.position.x + 10 : leftPoint.transform.position.x - 10;
                    isHited = false;
                }

                if (!lineParent.activeSelf)
                    lineParent.SetActive(true);
                // The interpolation rate grows with CatController.speed, so the boss moves faster
                // when that speed is higher.
                transform.position = Vector3.Slerp(transform.position, nextPoint, Time.deltaTime * (speed * CatController.speed / 3));
            }
        }
        if (CatController.soundOff)
        {
            audioFon.volume = 0;
            audioHit.volume = 0;
            audioDeath.volume = 0;
        }
        else
        {
            audioFon.volume = 1;
            audioHit.volume = 1;
            audioDeath.volume = 1;

        }
    }

    void FixedUpdate()
    {
        if (!endGame && LevelDesigner.isBosLvl && Pins.startedGame)
        {
            // Segments are re-read when fewer than arqonLen are cached, and the search restarts at
            // the first one.
            if (lines == null || lines.Length < lineController.arqonLen)
            {
                lines = lineController.GetComponentsInChildren<Arqon>();
                currentPoint = 0;
            }
            if (currentPoint < lines.Length - 1)
            {
                // Steps past segments whose end lies above the boss, one segment per physics step.
                if (lines[currentPoint].end.transform.position.y > transform.position.y)
                {
                    currentPoint++;
                }
            }
            if (currentPoint > 0 && currentPoint < lines.Length - 1 && lines[currentPoint].start.transform.position.y > transform.position.y && (currentPoint < lines.Length - 1 && currentPoint > -1))
            {
                pointPos = lines[currentPoint].start.transform.position;
                pointPos.z = 0;
                myPos = transform.position;
                myPos.z = 0;
                catPos = lines[currentPoint].end.transform.position;
                catPos.z = 0;
                
                // Directions from the boss to the segment's start and end point almost opposite
                // when their dot product is below -0.975, an angle of more than about 167°. That
                // puts the boss nearly on the segment between its endpoints.
                if (((-0.975) > Vector3.Dot(Vector3.Normalize(pointPos - myPos), Vector3.Normalize(catPos - myPos))) && _cat.isCatAlive)
                {
                    _cat.isCatAlive = false;
                    if (!CatController.soundOff)
                        _cat.deathSound.Play();

                    lineParent.SetActive(false);
                    looseRoupe.SetActive(true);
                    louseTxt.SetActive(false);
                }
            }
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Player"&& !isHited && _cat.isCatAlive)
        {
            
            // isHited blocks repeat hits while the boss still touches the player; the new target
            // drops 15 to 20 units and jumps 15 past the far side.
            nextPoint.y -= Random.Range(15f, 20f);
            nextPoint.x = nextPoint.x < 0 ? rightPoint.transform.position.x + 15 : leftPoint.transform.position.x - 15;

            isHited = true;

            audioHit.clip = hitSounds[Random.Range(0, hitSounds.Length)];
            audioHit.Play();
            Instantiate(bossHit, transform.position, Quaternion.identity);
            // Health counts down one per hit, so a boss with 3 health is beaten on the third hit.
            if (--currentBoss.health <= 0)
            {
                _cat.Win = true;
                tutun.SetActive(true);
                audioFon.Stop();
                audioDeath.Play();
            }
        }
        if (collision.gameObject.tag == "Ground")
        {
            endGame = true;
            if (!_cat.Win)
            {
                _cat.isCatAlive = false;
                if (!CatController.soundOff)
                    _cat.deathSound.Play();
                louseGround.SetActive(true);
                louseTxt.SetActive(false);

            }
        }
    }
}
