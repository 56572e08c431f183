using UnityEngine;

public class PlayerSag : MonoBehaviour {

    public GameObject[] objects;
    /// <summary>
    /// Holds the rotation of each object at Start, in the same index order. Reset writes these
    /// back, so objects must keep its order and length after Start.
    /// </summary>
    private Quaternion[] objectsQuater;

    public GameObject SolBacak;
    public GameObject SagBacak;
    private HingeJoint2D SolHJ;
    private HingeJoint2D SagHJ;

    /// <summary>
    /// JointMotor2D is a struct, so these are copies. Each speed change only takes effect once it
    /// is assigned back to the joint's motor, which FixedUpdate does on every step.
    /// </summary>
    private JointMotor2D solHJMotor;
    private JointMotor2D sagHJMotor;
    private float katsayi = 760f;

    private bool kaldirLeft = false;
    private bool kaldirRight = false;

    public bool OnGround = false;
    private float YatmazFactor = 70f;

    /// <summary>
    /// Each press sets this and the first jump clears it, so holding a key gives one jump. The jump
    /// only fires while that leg's key is still held and OnGround is true.
    /// </summary>
    private bool zipla = false;
    private float jumpFactor = 2060f;

    private bool rst = false;

    void Start()
    {
        objectsQuater = new Quaternion[objects.Length];

        for (int i = 0; i< objectsQuater.Length; i++)
        {
            objectsQuater[i] = objects[i].GetComponent<Transform>().rotation;
        }

        SolHJ = SolBacak.GetComponent<HingeJoint2D>();
        SagHJ = SagBacak.GetComponent<HingeJoint2D>();

        SolHJ.useMotor = true;
        SagHJ.useMotor = true;

        solHJMotor = SolHJ.motor;
        sagHJMotor = SagHJ.motor;
        solHJMotor.maxMotorTorque = 500;
        sagHJMotor.maxMotorTorque = 500;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            PressRight();
        }
        if (Input.GetKeyUp(KeyCode.I))
        {
            ReleaseRight();
        }
        if (Input.GetKeyDown(KeyCode.U))
        {
            PressLeft();
        }
        if (Input.GetKeyUp(KeyCode.U))
        {
            ReleaseLeft();
        }
    }

    void FixedUpdate()
    {
        #region Player Legs Rotation
        if (kaldirLeft)
        {
            if (SolHJ.jointAngle <= 90)//Motor Bas±l²
            {
                // The speed scales with the angle left to reach 90. At 30 degrees with a 0.02 s
                // step, (90-30)*760*0.02 = 912, and it falls toward 0 as the joint nears the
                // target.
                solHJMotor.motorSpeed = (90 - SolHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                solHJMotor.motorSpeed = 0;
            }
            SolHJ.motor = solHJMotor;

            if (OnGround && zipla)
            {
                // Mathf.Abs keeps the vertical push upward even when the body leans past
                // horizontal. The horizontal part follows the body's up vector, negated for this
                // leg.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-1 * transform.up.x, Mathf.Abs(transform.up.y)) * jumpFactor);
                zipla = false;
            }
        }

        if (!kaldirLeft)//Motor Bas²l² De­
        {
            if (SolHJ.jointAngle >= 0)
            {
                solHJMotor.motorSpeed = (0 - SolHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                solHJMotor.motorSpeed = 0;
            }
            SolHJ.motor = solHJMotor;

        }

        if (kaldirRight)
        {
            if (SagHJ.jointAngle >= -90)//Motor Bas±l²
            {
                // This mirrors the left leg: the target is -90 degrees, so the speed stays
                // negative until the joint reaches it.
                sagHJMotor.motorSpeed = (-90 - SagHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                sagHJMotor.motorSpeed = 0;
            }
            SagHJ.motor = sagHJMotor;

            if (OnGround && zipla)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(transform.up.x , Mathf.Abs(transform.up.y)) * jumpFactor);
                zipla = false;
            }
        }

        if (!kaldirRight)//Motor Bas²l² De­
        {
            if (SagHJ.jointAngle <= 0)
            {
                sagHJMotor.motorSpeed = (0 - SagHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                sagHJMotor.motorSpeed = 0;
            }
            SagHJ.motor = sagHJMotor;
        }
        #endregion

        if (!rst)//Resetlenirken yat²ma kapan±yor
        {
            Yatmaz();
        }
    }
    #region Yatmaz Metodu
    private void Yatmaz()
    {
        if (OnGround)
        {
            // eulerAngles.z lies in [0,360). The range 0 to 100 is a lean one way, 260 to 360 is a
            // lean the other way, and 100 to 260 gets no torque. At z=30 the torque is -(70*30/10)
            // = -210.
            if (transform.rotation.eulerAngles.z > 0)//Sa¼ tarafa yat²yorsa
            {
                if (transform.rotation.eulerAngles.z < 100)
                {
                    GetComponent<Rigidbody2D>().AddTorque(-(YatmazFactor * (transform.rotation.eulerAngles.z/10)));
                }
            }
            if (transform.rotation.eulerAngles.z > 260)//Sol tarafa yat²yorsa
            {
                if (transform.rotation.eulerAngles.z < 360)
                {
                    // At z=340 the torque is 70*(20/10) = +140, which turns the body back toward
                    // 0.
                    GetComponent<Rigidbody2D>().AddTorque(YatmazFactor * ((360 - transform.rotation.eulerAngles.z) / 10));
                }
            }
        }

        //Denge Ayarlarken ¹all±yordu diye yazd²m, Torku giderek artt²r²yor bu noktalarda
        if (GetComponent<Rigidbody2D>().angularVelocity > 7)
        {
            // The ±7 clamp runs on every call, whether OnGround is true or not, and limits how
            // fast the added torque can spin the body.
            GetComponent<Rigidbody2D>().angularVelocity = 7;
        }
        if (GetComponent<Rigidbody2D>().angularVelocity < -7)
        {
            GetComponent<Rigidbody2D>().angularVelocity = -7;
        }
    }
    #endregion

    #region ButonMetodlar²
    public void PressRight()
    {
        kaldirRight = true;
        zipla = true;

    }
    public void ReleaseRight()
    {
        kaldirRight = false;
    }
    public void PressLeft()
    {
        kaldirLeft = true;
        zipla = true;
    }
    public void ReleaseLeft()
    {
        kaldirLeft = false;
    }
    #endregion

    #region Reset Method
    public void Reset()//Alınan Gol sonrası RESET
    {
        rst = true;

        for (int i = 0; i < objects.Length; i++)//Kinematik Yap
        {
            // The bodies are made kinematic, rotated back to their Start rotations, given zero
            // velocity and then made dynamic again. Position is not changed here; Out sets it
            // before calling Reset.
            objects[i].GetComponent<Rigidbody2D>().isKinematic = true;
        }

        for (int i = 0; i < objects.Length; i++)//Başlangıç Quaternion
        {
            objects[i].GetComponent<Transform>().rotation = objectsQuater[i];
        }

        for (int i = 0; i<objects.Length; i++)//Hız ve momentum sıfırlama
        {
            objects[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            objects[i].GetComponent<Rigidbody2D>().angularVelocity = 0 ;
        }

        for (int i = 0; i < objects.Length; i++)//Kinematik Kapat
        {
            objects[i].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        // Clearing both raise flags sends the motors back toward 0. zipla keeps its value.
        ReleaseLeft();
        ReleaseRight();
        rst = false;
    }
    #endregion
}
