using UnityEngine;

/// <summary>
/// Builds the current level from its data in the Levels asset: one Enemy per row, each placed from
/// the one before as BonusLevelCreator does, the kittens, and the ground 10 below the last row.
/// </summary>
public class LevelDesigner : MonoBehaviour
{
    public static bool isBosLvl;
    public Levels _levels;
    public Enemy _enemy;
    public GameObject[] startPositions;
    public GameObject OldObj;
    public GameObject kitten;
    public GameObject ground;

    void Start()
    {
        Level level = _levels.levels[SavingGame._savingGame.levels.currentLvl];
        isBosLvl = level.isBosLvl;
        foreach (EnemyType enemyType in level.enemies)
        {
            _enemy.enemy = enemyType;
            _enemy.oldObject = OldObj;
            _enemy.startPositions = startPositions;
            OldObj = Instantiate(_enemy, transform).gameObject;
        }
        foreach (KittenType kittenType in level.kittens)
            Instantiate(kitten, kittenType.startPos, Quaternion.Euler(0f, kittenType.isRight ? 0f : 180f, 0f));
        ground.transform.position = new Vector3(ground.transform.position.x, OldObj.transform.position.y - 10, ground.transform.position.z);
    }
}
