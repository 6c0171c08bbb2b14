/*
 * Fills the _level asset with 150 generated levels at start, after wiping PlayerPrefs. For each
 * level it sets a row count by index, three distinct kitten rows, a shuffled lane from 0 to 2 for
 * each row, and from index 10 onward a random set of rows with props, using a movement type chosen
 * by the level's tens digit. fastrand and randPos are partial Fisher–Yates shuffles that share
 * rand_range.
 */
using UnityEngine;

public class CreateRandLvl : MonoBehaviour
{
    int lvlRows = 38, currentLvl = 38;
    float[] startX = new float[3] { -5f, 0f, 5f };
    public Levels _level;
    System.Random rand_range = new System.Random();
    System.Random count_rand = new System.Random();
    System.Random pin_rand = new System.Random();
    System.Random props_rand = new System.Random();
    public GameObject[] pinsPrefabs, propsPrefabs;
    Vector3 tmpPos;
    void Start()
    {
        PlayerPrefs.DeleteAll();
        creteRandomLvl();    
    }
    private void creteRandomLvl()
    {
        PlayerPrefs.DeleteAll();
        _level.levels = new Level[150];
        for (int l = 0; l < 150; l++)
        {
            _level.levels[l] = new Level();
            // Every tenth level (indexes 9, 19, ...) is a boss level with 12 rows.
            if ((l + 1) % 10 == 0)
                {
                    lvlRows = 12;
                    _level.levels[l].isBosLvl = true;
                }
            else if (l<5)
            {
                lvlRows=7;
            }
            else if (l<7)
            {
                lvlRows=8;
            }
            else if (l <10)
                lvlRows = 10;
            else if (l < 15)
                lvlRows = 12;
            else if (l < 20)
                lvlRows = 14;
            else if (l < 25)
                lvlRows = 16;
            else if (l < 30)
                lvlRows = 18;
            else if (l < 35)
                lvlRows = 20;
            else 
                lvlRows = (20) + ((l-34)/10)+1;
            // From index 35 on, rows = 21 + (l − 34)/10 in integer division; e.g. index 44 gives
            // 22 and index 149 gives 32. The three kitten rows are then drawn from 1 to rows − 1.
            int[] points = fastrand(lvlRows, 3);
            int[] active_points = new int[0];
            int[] poses = randPos(lvlRows);
            int indexer_points=-1;
            // From level 10 on, 1 to rows − 5 distinct rows become active, and indexer_points
            // picks one of them.
            if (l / 10 > 0)
            {
                active_points = fastrand(lvlRows, rand_range.Next(lvlRows - 5)+1);
                indexer_points = rand_range.Next(active_points.Length);

            }
            EnemyType[] _enemyTypes = new EnemyType[lvlRows]; KittenType[] _kittenTypes = new KittenType[3];
            MoveType MType = MoveType.frozen;
            CountType cType = CountType.Alone;
            // From index 110 on, no case matches and the frozen, single defaults remain.
            switch(l/10)
            {
                case 0:
                    MType = MoveType.frozen;
                    cType = CountType.Alone;
                    break;
                case 1:
                    MType = MoveType.movable;
                    cType = CountType.Alone;
                    break;
                case 2:
                    MType = MoveType.movable;
                    cType = CountType.couple;
                    break;
                case 3:
                    MType = MoveType.movable;
                    cType = CountType.triple;
                    break;
                case 4:
                    MType = MoveType.rotary;
                    cType = CountType.Alone;
                    break;
                case 5:
                    MType = MoveType.rotary;
                    cType = CountType.couple;
                    break;
                case 6:
                    MType = MoveType.rotary;
                    cType = CountType.triple;
                    break;
                case 7:
                    MType = MoveType.top_down;
                    cType = CountType.Alone;
                    break;
                case 8:
                    MType = MoveType.dioganal;
                    cType = CountType.Alone;
                    break;
                case 9:
                    MType =  MoveType.dioganalInverse;
                    cType = CountType.Alone;
                    break;
                case 10:
                    MType = MoveType.afterHitTop;
                    cType = CountType.Alone;
                    break;

            }
            int indexer = 0,indexer1=rand_range.Next(2, lvlRows-2), indexer_point = 0;
            // Tracks the top of the current row. It starts at 12.5, the first row is 15 deep and
            // each later row is 10.
            float currentHeigth = 12.5f;
            for (int i = 0; i < lvlRows; i++)
            {
                _enemyTypes[i] = new EnemyType();
                if (i == 0)
                {
                    _enemyTypes[i].deltaY = 15f;
                }
                else
                {
                    _enemyTypes[i].deltaY = 10f;
                }
                _enemyTypes[i].deltaX = 3f;
                _enemyTypes[i].moveSpeed = 0.25f;
                // A row gets the level's movement type only when the scan has reached entry
                // indexer_points and that entry is this row. Every other row stays frozen, single
                // below level 100 and paired from level 100.
                if (indexer_points!=-1 && indexer == indexer_points&&active_points[indexer]==i)
                {
                    _enemyTypes[i]._moveType = MType;
                    _enemyTypes[i]._countType = cType;
                    indexer++;
                }
                else
                {
                    _enemyTypes[i]._moveType = MoveType.frozen;
                    _enemyTypes[i]._countType = l < 100 ? CountType.Alone : CountType.couple;
                }

                // Active rows are used in ascending order through indexer and get a random prop as
                // a single; every other row gets a random pin.
                if (active_points.Length != 0 && active_points.Length > indexer && active_points[indexer] == i)
                {
                    _enemyTypes[i]._insideActor = propsPrefabs[props_rand.Next(propsPrefabs.Length)];
                    _enemyTypes[i]._countType = CountType.Alone;
                    indexer++;
                }
                else
                {
                    _enemyTypes[i]._insideActor = pinsPrefabs[pin_rand.Next(pinsPrefabs.Length)];
                }
                _enemyTypes[i]._posType = (PosType)poses[i];
                // points is sorted and starts at 1 or higher, so i − 1 is valid. y falls inside
                // this row's band and x between the start x of the previous lane and this row's
                // lane; e.g. lanes 0 and 2 give an x in [−5, 5].
                if (indexer_point < 3 && points[indexer_point] == i)
                {
                    _kittenTypes[indexer_point] = new KittenType();
                    // Next(100) gives 0 to 99, so values up to 50 make 51 of 100 kittens face
                    // right.
                    _kittenTypes[indexer_point].isRight = rand_range.Next(100) <= 50;
                    tmpPos.y = Random.Range(currentHeigth - _enemyTypes[i].deltaY, currentHeigth);
                    tmpPos.x = Random.Range(startX[(int)_enemyTypes[i - 1]._posType], startX[(int)_enemyTypes[i]._posType]);
                    tmpPos.z = 0f;
                    _kittenTypes[indexer_point].startPos = tmpPos;
                    indexer_point++;
                }
                currentHeigth -= _enemyTypes[i].deltaY;
                
            }
            _level.levels[l].enemies = _enemyTypes;
            _level.levels[l].kittens = _kittenTypes;
        }

    }
    void Update()
    {
        
    }
    /// <summary>
    /// Returns len distinct values from 1 to count − 1 in ascending order by shuffling only the
    /// first len slots; len must not exceed count − 1. E.g. count 7 and len 3 give three values
    /// from 1 to 6.
    /// </summary>
    private int[] fastrand(int count, int len)
    {
        count--;
        int[] arr = new int [count];
        int[] arr_ret = new int [len];
        for (int i = 0; i < count; i++)
            arr[i] = i + 1;
        for (int i = 0; i < len; i++)
        {
            int randInt = rand_range.Next(0, count-i);

            if (randInt != 0)
            {
                int temp = arr[i + randInt];
                arr[i + randInt] = arr[i];
                arr[i] = temp;
            }
            arr_ret[i] = arr[i];
        }

        System.Array.Sort(arr_ret);
        return arr_ret;
    }
    /// <summary>
    /// Fills the lanes 0, 1, 2 in rotation and shuffles them, so lane counts differ by at most one;
    /// e.g. 7 rows give three 0s, two 1s and two 2s.
    /// </summary>
    private int[] randPos(int len)
    {
        int[] arr = new int[len];

        for (int i = 0; i < len; i++)
            arr[i] = i % 3;
        for(int i=0;i<len;i++)
        {
            int randInt = rand_range.Next(len-i);
            if(randInt !=0)
            {
                int temp = arr[i + randInt];
                arr[i + randInt] = arr[i];
                arr[i] = temp;
            }
        }
        return arr;
    }
}
