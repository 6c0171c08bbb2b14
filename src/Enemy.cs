/*
 * Builds one obstacle group and animates it. Awake places the group deltaY below oldObject, at the
 * start point chosen by _posType. Start spawns one to three children cloned from
 * enemy._insideActor according to _countType and sets their first targets. Update then moves the
 * children according to _moveType. The fields goTo1 and goTo2 are shared targets whose meaning
 * changes by case: world x, world y, or local x. Most move cases also switch on the track line
 * once, placing lineStart and LineEnd at the ends of the path.
 */
using UnityEngine;


/// <summary>
/// endless has no case in Start, so no children are spawned for it.
/// </summary>
public enum CountType { Alone, couple, triple, endless };
public enum PosType { highest, centre, low };
/// <summary>
/// build takes the value dioganalInverse + 3, which is 6 + 3 = 9, leaving 7 and 8 unnamed; frozen
/// and build have no case in Update, so their children are not moved.
/// </summary>
public enum MoveType { frozen, movable, top_down, rotary, afterHitTop, dioganal, dioganalInverse, build = dioganalInverse + 3 };


public class Enemy : MonoBehaviour {
    public GameObject oldObject;


    // Линия движения врагов и её концы
    public GameObject lineGO;
    /// <summary>
    /// Update places these ends when it first finds lineGO inactive.
    /// </summary>
    public GameObject lineStart, LineEnd;


    [Header ("Settings")]
    public EnemyType enemy;

    [Header ("SceneObjects")]
    public GameObject[] startPositions;

    [Header ("Private values")]
    private Vector3 startPos;

    // переменные для перемещения врагов
    private GameObject obj1, obj2, obj3;
    /// <summary>
    /// Only the afterHitTop case reads this flag. Start clears it, and while it is true the child
    /// rises.
    /// </summary>
    public bool isHitted;
    /// <summary>
    /// Per-frame targets; depending on the case they are world x, world y, or local x, and Start
    /// gives them their first values.
    /// </summary>
    float goTo1, goTo2, goTo3;


    /// <summary>
    /// Runs before Start, so startPos is ready when Start reads it. startPositions must cover
    /// indices 0 to 2, because triples also read the highest and low slots.
    /// </summary>
    private void Awake () {
        // Устанавливаем стартовую позицию относительно предыдущего объекта
        startPos = startPositions [(int)enemy._posType].transform.position;
        // Each group sits deltaY below the previous one, so chained objects step down the level;
        // e.g. a previous object at y 20 with deltaY 12 puts this one at y 8.
        startPos.y = oldObject.transform.position.y - enemy.deltaY;
        transform.position = startPos;
    }



    // Use this for initialization
    void Start () {


        // Настраиваем врагов и их количество
        // Triples are moved to the centre start point that Awake did not choose, so the outer
        // copies sit either side of the middle one.
        if (enemy._countType == CountType.triple) {
            enemy._posType = PosType.centre;
            // Only x is replaced, so the stacked y from Awake is kept.
            startPos.x = startPositions [(int)enemy._posType].transform.position.x;
            transform.position = startPos;
        }

        switch (enemy._countType) {
        case CountType.Alone:
            // A rotary child starts deltaX right of the pivot so it circles it, and an afterHitTop
            // child starts deltaX below it. Any other copy is instantiated under this transform
            // without an explicit position.
            if (obj1 == null) {
                // как индивид, он отодвинут относительно центра
                if (enemy._moveType == MoveType.rotary)
                    obj1 = Instantiate (enemy._insideActor, new Vector3 (startPos.x + enemy.deltaX, startPos.y, enemy._insideActor.transform.position.z), enemy._insideActor.transform.rotation, transform);
                else if (enemy._moveType == MoveType.afterHitTop)
                    obj1 = Instantiate (enemy._insideActor, new Vector3 (startPos.x, startPos.y - enemy.deltaX, enemy._insideActor.transform.position.z), enemy._insideActor.transform.rotation, transform);
                else
                    obj1 = Instantiate (enemy._insideActor, transform);
            }
            // These are only first targets. movable switches goTo1 to ±15 once the offset passes ±9,
            // so the copy first heads right; diagonal copies head along their line.
            goTo1 = transform.position.x + 75;
            // For dioganalInverse the first y target lies below, so its first move is down-right;
            // for dioganal it is up-right.
            goTo2 = transform.position.y + (enemy._moveType == MoveType.dioganalInverse ? -75 : 75);
            break;
        case CountType.couple:
            // The left copy always starts deltaX to the left. The right copy starts deltaX to the
            // right, or on the pivot itself when rotary.
            if (obj1 == null)
                obj1 = Instantiate (enemy._insideActor, new Vector3 (startPos.x - enemy.deltaX, startPos.y, enemy._insideActor.transform.position.z), enemy._insideActor.transform.rotation, transform);

            if (obj2 == null) {
                if (enemy._moveType == MoveType.rotary)
                    obj2 = Instantiate (enemy._insideActor, new Vector3 (startPos.x, startPos.y, enemy._insideActor.transform.position.z), enemy._insideActor.transform.rotation, transform);
                else
                    obj2 = Instantiate (enemy._insideActor, new Vector3 (startPos.x + enemy.deltaX, startPos.y, enemy._insideActor.transform.position.z), enemy._insideActor.transform.rotation, transform);
            }
            // These are start values only; Update rewrites them once a copy crosses its
            // thresholds.
            goTo1 = transform.position.x + 5;
            goTo2 = transform.position.x - 5;
            break;
        case CountType.triple:
            if (obj1 == null)
                obj1 = Instantiate (enemy._insideActor, transform);

            // Rotary triples put obj2 and obj3 on the pivot's x. Otherwise obj2 and obj3 take the
            // x of the highest and low start points, at the stacked y.
            if (obj2 == null)
                obj2 = Instantiate (enemy._insideActor, new Vector3 ((enemy._moveType == MoveType.rotary) ? transform.position.x : startPositions [(int)PosType.highest].transform.position.x,
                                                                     startPos.y, enemy._insideActor.transform.position.z),
                                    enemy._insideActor.transform.rotation, transform);
            if (obj3 == null)
                obj3 = Instantiate (enemy._insideActor, new Vector3 ((enemy._moveType == MoveType.rotary) ? transform.position.x : startPositions [(int)PosType.low].transform.position.x,
                                                                     startPos.y, enemy._insideActor.transform.position.z),
                                    enemy._insideActor.transform.rotation, transform);

            goTo1 = transform.position.x + 10;
            goTo2 = transform.position.x - 10;
            break;
        }

        isHitted = false;
    }




    // Update is called once per frame
    void Update () {


        // Настраиваем врагов, то как они будут двигаться
        switch (enemy._moveType) {
        case MoveType.movable:
            switch (enemy._countType) {
            case CountType.Alone:
                // Offsets are measured from the pivot, so moving the group moves the swing with
                // it. The targets sit 15 out while the bounds are 9, so the copy is still moving
                // when it crosses a bound and turns back instead of stalling short of it.
                if (obj1.transform.position.x - transform.position.x < -9)
                    goTo1 = transform.position.x + 15;
                else if (obj1.transform.position.x - transform.position.x > 9)
                    goTo1 = transform.position.x - 15;
                // Lerp by Time.deltaTime * moveSpeed covers a fraction of the remaining gap each
                // frame; e.g. moveSpeed 3 at 0.02 s per frame closes 6% of it, so the copy slows
                // as it nears each target. y follows the pivot and z is held at the prefab's z.
                obj1.transform.position = new Vector3 (Mathf.Lerp (obj1.transform.position.x, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                       transform.position.y, enemy._insideActor.transform.position.z);


                // The line is set up from the pivot at that moment. Its ends sit 9 either side,
                // matching the swing bounds, at z 1.4.
                if (!lineGO.activeSelf) {
                    lineGO.SetActive (true);

                    Vector3 pos1 = transform.position;
                    pos1.x = pos1.x - 9f;
                    pos1.z = 1.4f;
                    lineStart.transform.position = pos1;
                    pos1 = transform.position;
                    pos1.z = 1.4f;
                    pos1.x = pos1.x + 9f;
                    LineEnd.transform.position = pos1;
                }
                break;
            case CountType.couple:
                // obj1 swings in the left half, turning at offsets -4 and -0.5, and obj2 below
                // mirrors it in the right half, turning at 0.5 and 4, so each copy keeps to its
                // own side of the pivot.
                if (obj1.transform.position.x - transform.position.x < -4)
                    goTo1 = transform.position.x + 5;
                else if (obj1.transform.position.x - transform.position.x > -0.5)
                    goTo1 = transform.position.x - 10;
                obj1.transform.position = new Vector3 (Mathf.Lerp (obj1.transform.position.x, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                       transform.position.y, enemy._insideActor.transform.position.z);

                if (obj2.transform.position.x - transform.position.x < 0.5)
                    goTo2 = transform.position.x + 10;
                else if (obj2.transform.position.x - transform.position.x > 4)
                    goTo2 = transform.position.x - 5;
                obj2.transform.position = new Vector3 (Mathf.Lerp (obj2.transform.position.x, goTo2, Time.deltaTime * enemy.moveSpeed),
                                                       transform.position.y, enemy._insideActor.transform.position.z);

                // The line ends sit 4 either side of the pivot, at the outer turn points of the
                // two copies.
                if (!lineGO.activeSelf) {
                    lineGO.SetActive (true);

                    Vector3 pos2 = transform.position;
                    pos2.x = pos2.x - 4;
                    pos2.z = 1.4f;
                    lineStart.transform.position = pos2;
                    pos2 = transform.position;
                    pos2.x = pos2.x + 4;
                    pos2.z = 1.4f;
                    LineEnd.transform.position = pos2;
                }
                break;
            case CountType.triple:
                // This works in local space, so thresholds are offsets from the parent: obj2 turns
                // at local x -9 and -1.5, heading toward targets 0 and -10.
                if (obj2.transform.localPosition.x < -9)
                    goTo1 = 0;
                else if (obj2.transform.localPosition.x > -1.5)
                    goTo1 = -10;
                obj2.transform.localPosition = new Vector3 (Mathf.Lerp (obj2.transform.localPosition.x, goTo1, Time.deltaTime * enemy.moveSpeed), 0, 0);
                // obj3 chases the negated target, so it mirrors obj2 on the other side; e.g. when
                // obj2 aims at -10, obj3 aims at 10. Local y and z are forced to 0 for both.
                obj3.transform.localPosition = new Vector3 (Mathf.Lerp (obj3.transform.localPosition.x, -goTo1, Time.deltaTime * enemy.moveSpeed), 0, 0);

                if (obj3.transform.position.x - transform.position.x < 1.5)
                    goTo2 = transform.position.x + 15;
                else if (obj3.transform.position.x - transform.position.x > 9)
                    goTo2 = transform.position.x - 5;

                // The ends sit 9 either side, at the outer reach of obj2 and obj3.
                if (!lineGO.activeSelf) {
                    lineGO.SetActive (true);

                    Vector3 pos3 = transform.position;
                    pos3.x = pos3.x - 9;
                    pos3.z = 1.4f;
                    lineStart.transform.position = pos3;
                    pos3 = transform.position;
                    pos3.z = 1.4f;
                    pos3.x = pos3.x + 9;
                    LineEnd.transform.position = pos3;
                }
                break;
            }
            break;

        case MoveType.top_down:
            switch (enemy._countType) {
            case CountType.Alone:
                // This is the movable Alone swing turned vertical: bounds of ±4 in y, targets of
                // ±10, with x pinned to the pivot.
                if (obj1.transform.position.y - transform.position.y < -4)
                    goTo1 = transform.position.y + 10;
                else if (obj1.transform.position.y - transform.position.y > 4)
                    goTo1 = transform.position.y - 10;
                obj1.transform.position = new Vector3 (transform.position.x, Mathf.Lerp (obj1.transform.position.y, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                       enemy._insideActor.transform.position.z);


                if (!lineGO.activeSelf) {
                    lineGO.SetActive (true);

                    Vector3 pos1 = transform.position;
                    pos1.y = pos1.y - 4f;
                    pos1.z = 1.4f;
                    lineStart.transform.position = pos1;
                    lineStart.transform.rotation = Quaternion.Euler (-90, 90, 0);
                    pos1 = transform.position;
                    pos1.z = 1.4f;
                    pos1.y = pos1.y + 4f;
                    LineEnd.transform.position = pos1;
                    LineEnd.transform.rotation = Quaternion.Euler (-90, 90, 0);
                }
                break;
            case CountType.couple:
                // Vertical version of the couple: obj1 turns at -4 and -0.5 below the pivot, and
                // obj2 turns at 0.5 and 4 above it.
                if (obj1.transform.position.y - transform.position.y < -4)
                    goTo1 = transform.position.y + 5;
                else if (obj1.transform.position.y - transform.position.y > -0.5)
                    goTo1 = transform.position.y - 10;
                obj1.transform.position = new Vector3 (transform.position.x, Mathf.Lerp (obj1.transform.position.y, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                       enemy._insideActor.transform.position.z);

                if (obj2.transform.position.y - transform.position.y < 0.5)
                    goTo2 = transform.position.y + 10;
                else if (obj2.transform.position.y - transform.position.y > 4)
                    goTo2 = transform.position.y - 5;
                obj2.transform.position = new Vector3 (transform.position.x, Mathf.Lerp (obj2.transform.position.y, goTo2, Time.deltaTime * enemy.moveSpeed),
                                                       enemy._insideActor.transform.position.z);

                if (!lineGO.activeSelf) {
                    lineGO.SetActive (true);

                    Vector3 pos2 = transform.position;
                    pos2.y = pos2.y - 4;
                    pos2.z = 1.4f;
                    lineStart.transform.position = pos2;
                    lineStart.transform.rotation = Quaternion.Euler (-90, 90, 0);
                    pos2 = transform.position;
                    pos2.y = pos2.y + 4;
                    pos2.z = 1.4f;
                    LineEnd.transform.position = pos2;
                    LineEnd.transform.rotation = Quaternion.Euler (-90, 90, 0);
                }
                break;
            }
            break;

        // The pivot spins about z at moveSpeed * 75 degrees per second, carrying the children
        // round it.
        case MoveType.rotary:
            // Крутим сам триггер
            transform.Rotate (Vector3.forward * Time.deltaTime * enemy.moveSpeed * 75);

            // Препятствиям задаём поворот исходного объекта
            if (obj1 != null)
                obj1.transform.rotation = enemy._insideActor.transform.rotation;
            // Resetting each child's world rotation to the prefab's every frame cancels the
            // inherited spin, so the copies orbit without turning. The null checks cover counts
            // with fewer than three copies.
            if (obj2 != null)
                obj2.transform.rotation = enemy._insideActor.transform.rotation;
            if (obj3 != null)
                obj3.transform.rotation = enemy._insideActor.transform.rotation;
            break;

        case MoveType.dioganal:
            // Переключаем препятствия
            if (obj1.transform.position.x - transform.position.x < -4) {
                // Only the x offset decides when to turn. The x and y targets shift together by
                // 10, which keeps the copy on the rising diagonal.
                goTo1 = transform.position.x + 10;
                goTo2 = transform.position.y + 10;
            }
            else if (obj1.transform.position.x - transform.position.x > 4) {
                goTo1 = transform.position.x - 10;
                goTo2 = transform.position.y - 10;
            }
            obj1.transform.position = new Vector3 (Mathf.Lerp (obj1.transform.position.x, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                   Mathf.Lerp (obj1.transform.position.y, goTo2, Time.deltaTime * enemy.moveSpeed),
                                                   enemy._insideActor.transform.position.z);

            // Ставим концы линии движения, туда сюда
            if (!lineGO.activeSelf) {
                lineGO.SetActive (true);

                // These ends are set only in x and y, so they keep the pivot's z rather than 1.4
                // as in the horizontal and vertical cases.
                Vector3 pos1 = transform.position;
                pos1.x = pos1.x - 4f;
                pos1.y = pos1.y - 4f;
                lineStart.transform.position = pos1;
                pos1 = transform.position;
                pos1.x = pos1.x + 4f;
                pos1.y = pos1.y + 4f;
                LineEnd.transform.position = pos1;
            }
            break;

        case MoveType.dioganalInverse:
            // Переключаем препятствия
            if (obj1.transform.position.x - transform.position.x < -4) {
                // Same switch as dioganal with y reversed, so moving right means moving down.
                goTo1 = transform.position.x + 10;
                goTo2 = transform.position.y - 10;
            }
            else if (obj1.transform.position.x - transform.position.x > 4) {
                goTo1 = transform.position.x - 10;
                goTo2 = transform.position.y + 10;
            }
            obj1.transform.position = new Vector3 (Mathf.Lerp (obj1.transform.position.x, goTo1, Time.deltaTime * enemy.moveSpeed),
                                                   Mathf.Lerp (obj1.transform.position.y, goTo2, Time.deltaTime * enemy.moveSpeed),
                                                   enemy._insideActor.transform.position.z);

            // Ставим концы линии движения, туда сюда
            if (!lineGO.activeSelf) {
                lineGO.SetActive (true);

                // The start end is up-left and the end is down-right, matching the falling path.
                Vector3 pos1 = transform.position;
                pos1.x = pos1.x - 4f;
                pos1.y = pos1.y + 4f;
                lineStart.transform.position = pos1;
                lineStart.transform.rotation = Quaternion.Euler (-90, 90, 0);
                pos1 = transform.position;
                pos1.x = pos1.x + 4f;
                pos1.y = pos1.y - 4f;
                LineEnd.transform.position = pos1;
                LineEnd.transform.rotation = Quaternion.Euler (-90, 90, 0);
            }
            break;

        case MoveType.afterHitTop:
            // Бомба: после удара поднимается вверх
            if (isHitted)
                obj1.transform.position = new Vector3 (transform.position.x, 
                                                       Mathf.Lerp (obj1.transform.position.y, transform.position.y + 5, Time.deltaTime * enemy.moveSpeed),
                                                         enemy._insideActor.transform.position.z);

            // The line runs from the pivot straight up 5 units, the height the bomb rises to once
            // isHitted is set; before that, the bomb stays where Start spawned it.
            if (!lineGO.activeSelf) {
                lineGO.SetActive (true);

                Vector3 posBomb = transform.position;
                lineStart.transform.position = posBomb;
                posBomb.y = posBomb.y + 5f;
                LineEnd.transform.position = posBomb;
            }
            break;
        }
    }
}
