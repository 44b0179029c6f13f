using UnityEngine;

/// <summary>
/// Plays a cycle: it waits waitLenght (6) seconds, then spins and squeezes the object horizontally
/// over about one second, then hides its renderers and resets.
/// </summary>
public class ProgressStatusClickEffect : MonoBehaviour
{
    private float maxA = 1f;            //верхняя величина альфа канала
    private float minA = 0f;            //нижняя величина альфа канала

    private float newA = 1f;            //новое значение альфа канала

    public bool showAnim;               //статус "показать анимацию"
    public bool playAnim;               //статус "проиграть анимацию"

    private float rotationSpeed = 1000f; //скорость вращения
    private float waitTimer = 0f;       //таймер ожидания
    private float waitLenght = 6;       //длина ожидания таймера

    private Vector3 defaultRot = new Vector3(0f, 0f, 0f);   //стандартный вектор поворота текста прогресса

    private MeshRenderer[] progressRenderer = new MeshRenderer[4];  //управление активностью контуров прогресса

    void Start()
    {
        InitScene();                            //инициализация сцены
    }

    void Update()
    {
        Anim();                                 //анимация
    }

    //инициализация сцены игры
    private void InitScene()
    {
        for(int i = 0; i < progressRenderer.Length; i++)                                                                //цикловка контуров прогресса
        {
            progressRenderer[i] = GameObject.Find(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT_CONTOUR + i).GetComponent<MeshRenderer>();  //инициализация контуров прогресса
        }
        StartAnim();                            //запуск анимации
    }

    //запуск анимации
    public void StartAnim()
    {
        playAnim = true;                        //статус анимации активен
        UpdateRendererInfo(true);               //обновить состояния рендереров
    }

    //анимация
    private void Anim()
    {
        if (playAnim)                           //если анимация активна
        {
            waitTimer += Time.deltaTime;                  //запуск таймера  

            // The wait starts when StartAnim is called, so the spin begins about 6 seconds after
            // each call.
            if(waitTimer > waitLenght)              //если таймер досчитал до заранее определенного времени
            {
                // minA is 0, so this line resets the timer to zero.
                waitTimer = minA;                   //обнуление таймера
                showAnim = true;                    //активна реальная анимация
                playAnim = false;                   //анимация псевдо-режима скрыта
            }
        }

        if (showAnim)                           //если активен реальный-режим анимации
        {
            // Spins at 1000 degrees per second.
            transform.Rotate(Vector3.back * Time.deltaTime * rotationSpeed);   //вращение текста прогресса в сторону убывания с учетом времени * скорость вращения

            newA -= Time.deltaTime;                     //сдвигание на шаг учитывая время

            if (newA < minA)                    //если достигнута граница минимального альфа канала
            {
                UpdateRendererInfo(false);      //выключение рендереров
                transform.localEulerAngles = defaultRot;        //дефолтное значение положение текста прогресса
                newA = maxA;                    //максимальное значение альфа
                showAnim = false;               //завершение реального-режима анимации
            }
            
            // The X scale follows newA from 1 down to 0, and is put back to 1 when the cycle ends.
            transform.localScale = new Vector3(newA, transform.localScale.y, transform.localScale.z);   //изменение масштаба по оси X на величину альфа
        }
    }

    //решим показа контуров прогресса
    private void UpdateRendererInfo(bool activity)
    {
        GetComponent<MeshRenderer>().enabled = activity;   //решим показа рендера лицевой стороны

        for (int i = 0; i < progressRenderer.Length; i++)   //цикловка контуров прогресса
        {
            progressRenderer[i].enabled = activity;         //решим показа каждого рендера
        }
    }
}
