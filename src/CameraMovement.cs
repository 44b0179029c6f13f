using UnityEngine;

/// <summary>
/// Makes the camera follow the baby at a fixed height. xCorrection slides between -3.1 and 3.1
/// during the shop camera swap, and the position is clamped to a box.
/// </summary>
public class CameraMovement : MonoBehaviour
{
    GameObject baby;                                        //объект бейби
    private float xCorrection = 3.1f;                       //корректировка позиции камеры по микро оси X
    private float yConst = 3f;                              //корректировка позиции камеры по микро оси Y
    private float zCorrection = 0.1f;                       //корректировка позиции камеры по микро оси Z
    Vector3 newCameraPosition;                              //устанавливаемая новая позици камеры (при движении и в общем)

    private float maxPosX = 3f;                             //максимальная позиция камеры по оси X
    private float minPosX = -4.5f;                          //минимальная позиция камеры по оси X
    private float maxPosZ = 2.4f;                           //максимальная позиция камеры по оси Z
    private float minPosZ = -1.5f;                          //минимальная позиция камеры по оси Z
    
    private float swapSpeed = 4f;                           //скорость смены камеры
    
    public bool swapCamera;                                 //активность смены камеры
    public bool cameraDirection;                            //направления камеры (в левую сторону, в правую сторону)

    private float maxXcameraTransform = 3.1f;               //макимальная позиция камеры по оси X

    void Start ()
    {
        baby = GameObject.Find(MainPrefs.GAMEOBJECT_BABY);  //инициализация бейби
	}
	
	void Update ()
    {
        Movement();                                         //главная логика камеры
    }

    //движение камеры
    private void Movement()
    {
        // The camera is aimed first, and then SwapCamera updates xCorrection before the new
        // position is worked out.
        transform.LookAt(baby.transform.position);                              //направить камеру на обьект baby
        SwapCamera();                                                           //смена камеры

        newCameraPosition.x = baby.transform.position.x - xCorrection;         //установить новую позицию по оси X
        newCameraPosition.y = yConst;                                           //установить новую позицию по оси Y
        newCameraPosition.z = baby.transform.position.z + zCorrection;          //установить новую позиция по оси Z

        CheckForMaxPosition();                                                  //проверка на достижения максимальной позиции камеры

        transform.position = newCameraPosition;                                 //установить в позицию камеры новые позиции осей
    }

    //смена камеры при посещении магазина
    private void SwapCamera()
    {
        if (swapCamera)                                                         //активность смены камеры
        {
            if (cameraDirection)                                                //если установлен смены камеры в левую сторону
            {
                xCorrection -= Time.deltaTime * swapSpeed;                      //вычитание скорости
                // Moving left only clamps and keeps swapCamera true; only the move to the right
                // turns the swap off.
                if(xCorrection < -maxXcameraTransform)                          //достигнута максимальная позиция камеры
                {
                    xCorrection = -maxXcameraTransform;                         //установить максимальную позицию с учетов направления
                }
            }
            else                                                                //если установлена смена камеры в правую сторону
            {
                // At 4 units per second, the move from -3.1 to 3.1 takes about 1.55 seconds.
                xCorrection += Time.deltaTime * swapSpeed;                      //прибавление скорости
                if(xCorrection > maxXcameraTransform)                           //достигнута максимальная позиция камеры
                {
                    xCorrection = maxXcameraTransform;                          //установить максимальную позицию с учетом направления
                    swapCamera = false;                                         //отключить смены камеры
                }
            }
        }
    }

    //проверка на достижения максимальной позиции камеры
    private void CheckForMaxPosition()
    {
        // The clamp is applied after the offset, so the camera can stop following the baby near
        // the edges.
        if(newCameraPosition.x > maxPosX)                                       //достигнута максимальная позиция камеры по оси X
        {
            newCameraPosition.x = maxPosX;                                      //установить максимальную позицию на камеру по оси X
        }

        if(newCameraPosition.x < minPosX)                                       //достигнута минимальная позиция камеры по оси X
        {
            newCameraPosition.x = minPosX;                                      //установить минимальную позицию на камеру по оси X
        }

        if (newCameraPosition.z > maxPosZ)                                      //достигнута максимальная позиция камеры по оси Z
        {
            newCameraPosition.z = maxPosZ;                                      //установить максимальную позицию на камеру по оси Z
        }

        if (newCameraPosition.z < minPosZ)                                      //достигнута минимальная позиция камеры по оси Z
        {
            newCameraPosition.z = minPosZ;                                      //установить минимальную позицию на камеру по оси Z
        }
    }
}
