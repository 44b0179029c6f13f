using UnityEngine;

public class Hint : MonoBehaviour
{
    /* индексы типов подсказки
     * 0 - деньги
     * 1 - памперсы
     * 2 - молоко
     * 3 - нет видео
     */

    public Texture[] hintType = new Texture[4]; //текстуры подсказки п оочередно с типами подсказки
    /// <summary>
    /// These indexes must match the order of the textures in hintType; for example HINT_TYPE_MILK =
    /// 2 picks the third texture.
    /// </summary>
    public readonly int HINT_TYPE_MONEY = 0;    //тип подсказки "деньги"
    public readonly int HINT_TYPE_DIAPER = 1;   //тип подсказки "памперсы"
    public readonly int HINT_TYPE_MILK = 2;     //тип подсказки "молоко"
    public readonly int HINT_TYPE_NO_VIDEO = 3; //тип подсказки "нет видео"

    public float newA;                      //Новое значение альфа канала
    private float minA = 0.0f;              //Минимально возможное значение альфа канала
    private float maxA = 1f;                //Максимально возможное значение альфа канала
    private float fadeTime = 3f;            //Время затухания подсказки
    
    public bool showHint;                   //Показ подсказки
    public bool fade;                       //Режим появления или исчезания подсказки
    private float fadeTimer;                //Таймер затухания подсказки
    
    public Renderer hintRenderer;           //Ренердер подсказки

    //инициализация подсказки
    void Start ()
    {
        hintRenderer = GetComponent<Renderer>();                                            //Ренедерер подсказки
        hintRenderer.material.color = new Color(1.0f, 1.0f, 1.0f, minA);    //прозрачный цвет при старте
    }

    /*
     * 
     * В случае если требуется показать подсказку
     * происходит вычисление на основании величин
     * fade, showHint, значения прозрачности newA
     * 
     */

    //изменение прозрачности подсказки и вывод на экран
    void Update ()
    {
        // A hint fades in while fade is true, then fades out until alpha reaches minA, and then
        // stops itself.
        if (showHint)
        {
            if(fade)
            {
                newA += Time.deltaTime;                         //прибавление точки прозрачности

                // newA is compared with fadeTime (3) rather than maxA, so alpha keeps rising past
                // 1 for about 3 seconds. This holds the hint at full opacity before it snaps to 1
                // and starts to fade out.
                if (newA > fadeTime)                            //если подсказка выведена на экран достаточное кол-во времени
                {
                    newA = maxA;                                //выставить значение непрозрачности
                    fade = false;                               //включить режим исчезновения подсказки
                }
            }
            else                                                //в противном случае
            {
                // At one unit per second, the fade-out from 1 down to 0 takes about one second.
                newA -= Time.deltaTime;                         //вычесть точку прозрачности

                if (newA < minA)                                //если подсказка полностью исчезла с экрана
                {
                    newA = minA;                                //дать полную прозрачность подсказке
                    showHint = false;                           //отключить подсказку
                }
            }
            hintRenderer.material.color = new Color(1.0f, 1.0f, 1.0f, newA);    //применить новый альфа канал
        }
    }

    //отчобразить подсказку
    public void ShowHint(int type)
    {
        hintRenderer.material.mainTexture = hintType[type]; //выбор текстуры подсказки (определяется по индексу типа подсказки)
    
        // A call made while a hint is already showing only swaps the texture and does not restart
        // the fade. A hint that is already fading out keeps fading with the new picture.
        if (!showHint)                                      //если подсказка еще не выведена
        {
            showHint = true;                                //начать показывать подсказку
            fade = true;                                    //начать проявлять подсказку
        }
    }
}
