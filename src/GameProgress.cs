using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public class GameProgress : MonoBehaviour {
    public float speed = 5;


    public LineController line;
    public GameObject ground;
    public CatController cat;  // наличие победы

    private float dis = float.MaxValue;
    private Slider slider;
    public bool isOld;  // показывает лучший результат уже пройденного уровня



    // текстовая отметка на информации, по пройденному уровню
    public Text louseProgressTxt;


    private bool bestWrited;
    // Use this for initialization
    void Start () {
        slider = GetComponent<Slider> ();
        slider.value = 0;

        dis = float.MaxValue;

        // Old-level bars only show the stored best, and Update skips them.
        if (isOld && PlayerPrefs.HasKey("BestPoint"))
            slider.value = PlayerPrefs.GetFloat("BestPoint");
    }

    float maxDis, oldDis;
    float t;

    void Update()
    {
        if (isOld == false)
        {
            // полная длина пути до земли
            maxDis = Mathf.Abs(line._startPoint.y - ground.transform.position.y);

            if (cat.Win == false)
            {
                // оставшийся путь
                oldDis = Mathf.Abs(line._endPoint.y - ground.transform.position.y);
            }
            else
            {
                oldDis = 0;

                // пишем в память лучший результат для этого уровня
                if (bestWrited == false)
                {
                    // A win writes 0 and sets bestWrited, so the death branch below does not run
                    // afterwards.
                    PlayerPrefs.SetFloat("BestPoint", 0);
                    bestWrited = true;
                }
            }

            // This equals oldDis < dis, so the remaining distance only shrinks and the bar never
            // goes back. The first frame replaces MaxValue.
            if (maxDis - dis < maxDis - oldDis)
                dis = oldDis;

            // This is the fraction covered; maxDis 100 with 25 left gives 0.75, shown as 75.
            t = (maxDis - dis) / maxDis;

            // запись в сохранения вычисленного процента уровня после гибели котика
            if (bestWrited == false && cat.isCatAlive == false)
            {
                // The best is only ever raised, and only once per run.
                if (PlayerPrefs.GetFloat("BestPoint") < t)
                    PlayerPrefs.SetFloat("BestPoint", t);

                bestWrited = true;
            }


            // смещение слайдера
            slider.value = Mathf.Lerp(slider.value, t, speed);

            // показать процент пройденного уровня
            louseProgressTxt.text = LocalizationManager.GetTranslation("{N} done").Replace("{N}", ((int)(t * 100)).ToString());
        }
    }
}
