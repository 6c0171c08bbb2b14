using UnityEngine;

/// <summary>
/// The levels' data, written by CreateRandLvl and read when a level is built.
/// </summary>
public class Levels : ScriptableObject
{
    public Level[] levels;
}

[System.Serializable]
public class Level
{
    public bool isBosLvl;
    public EnemyType[] enemies;
    public KittenType[] kittens;
}

[System.Serializable]
public class EnemyType
{
    public float deltaY, deltaX, moveSpeed;
    public MoveType _moveType;
    public CountType _countType;
    public PosType _posType;
    public GameObject _insideActor;
}

[System.Serializable]
public class KittenType
{
    public bool isRight;
    public Vector3 startPos;
}
