/*
 * Controls a two-legged physics body the same way as PlayerSag, but with the Y and T keys and
 * mirrored legs. Y (PressRight) raises the SolBacak hinge toward -90 degrees, and T (PressLeft)
 * raises the SagBacak hinge toward +90. Each press also arms one jump, which fires while OnGround
 * is true. Yatmaz uses a negative factor with sign-flipped expressions, so its upright torque
 * comes out equal to PlayerSag's. Reset restores the rotations captured in Start.
 */
using UnityEngine;

public class PlayerSol : MonoBehaviour {

    public GameObject[] objects;
    /// <summary>
    /// Holds the Start rotations, indexed like objects, for Reset to write back.
    /// </summary>
    private Quaternion[] objectsQuater;

    public GameObject SolBacak;
    public GameObject SagBacak;
    private HingeJoint2D SolHJ;
    private HingeJoint2D SagHJ;

    /// <summary>
    /// These are struct copies. Every speed change is assigned back through SolHJ.motor or
    /// SagHJ.motor.
    /// </summary>
    private JointMotor2D solHJMotor;
    private JointMotor2D sagHJMotor;
    private float katsayi = 760f;

    private bool kaldirRight = false;
    private bool kaldirLeft = false;

    public bool OnGround = false;
    /// <summary>
    /// The factor is negative, and the torque expressions in Yatmaz are sign-flipped as well. The
    /// torque therefore matches PlayerSag: at z=30 it is -70*30/10 = -210.
    /// </summary>
    private float YatmazFactor = -70f;

    /// <summary>
    /// This is set by either press and cleared after one jump force. The force is only applied
    /// inside the branch of a key that is still held.
    /// </summary>
    private bool zipla = false;
    private float jumpFactor = 2060f;

    private bool rst = false;

    void Start()
    {
        objectsQuater = new Quaternion[objects.Length];

        for (int i = 0; i < objectsQuater.Length; i++)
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
        if (Input.GetKeyDown(KeyCode.Y))
        {
            PressRight();
        }
        if (Input.GetKeyUp(KeyCode.Y))
        {
            ReleaseRight();
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            PressLeft();
        }
        if (Input.GetKeyUp(KeyCode.T))
        {
            ReleaseLeft();
        }
    }

    void FixedUpdate()
    {
        #region Player Legs Rotation
        if (kaldirRight)
        {
            if (SolHJ.jointAngle >= -90)//Motor Bas±l²
            {
                // The right key drives the Sol joint toward -90. At -30 degrees with a 0.02 s
                // step, (-90+30)*760*0.02 = -912.
                solHJMotor.motorSpeed = (-90 - SolHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                // Once past -90 the motor stops instead of pushing back.
                solHJMotor.motorSpeed = 0;
            }
            SolHJ.motor = solHJMotor;
            if (OnGround && zipla)
            {
                // Mathf.Abs keeps the lift upward when the body is tilted. For this key the
                // horizontal part follows up.x without negation.
                GetComponent<Rigidbody2D>().AddForce(new Vector2( transform.up.x , Mathf.Abs(transform.up.y)) * jumpFactor);
                zipla = false;
            }
        }

        if (!kaldirRight)//Motor Bas²l² De­
        {
            if (SolHJ.jointAngle <= 0)
            {
                // When released, the joint is driven back to 0 with the same gain. At -40 degrees
                // this gives 40*760*deltaTime.
                solHJMotor.motorSpeed = (0 - SolHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                solHJMotor.motorSpeed = 0;
            }
            SolHJ.motor = solHJMotor;
        }

        if (kaldirLeft)
        {
            if (SagHJ.jointAngle <= 90)//Motor Bas±l²
            {
                // The left key drives the Sag joint toward +90, mirroring the right key.
                sagHJMotor.motorSpeed = (90 - SagHJ.jointAngle) * katsayi * Time.deltaTime;
            }
            else
            {
                sagHJMotor.motorSpeed = 0;
            }
            SagHJ.motor = sagHJMotor;

            if (OnGround && zipla)
            {
                // The horizontal part is negated here, so this jump leans opposite to the
                // right-key jump.
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-1 * transform.up.x, Mathf.Abs(transform.up.y)) * jumpFactor);
                zipla = false;
            }

        }

        if (!kaldirLeft)//Motor Bas²l² De­
        {
            if (SagHJ.jointAngle >= 0)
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
            if (transform.rotation.eulerAngles.z > 0)//Sa¼ tarafa yat²yorsa
            {
                if (transform.rotation.eulerAngles.z < 100)
                {
                    // Torque is only added when z is in (0,100) or (260,360). An upside-down body
                    // in 100 to 260 gets none.
                    GetComponent<Rigidbody2D>().AddTorque(YatmazFactor * (transform.rotation.eulerAngles.z / 10));
                }
            }
            if (transform.rotation.eulerAngles.z > 260)//Sol tarafa yat²yorsa
            {
                if (transform.rotation.eulerAngles.z < 360)
                {
                    // At z=340, -(-70*(20/10)) = +140, the same as PlayerSag.
                    GetComponent<Rigidbody2D>().AddTorque(-(YatmazFactor * ((360 - transform.rotation.eulerAngles.z) / 10)));
                }
            }
        }

        //Denge Ayarlarken ¹all±yordu diye yazd²m, Torku giderek artt²r²yor bu noktalarda
        if (GetComponent<Rigidbody2D>().angularVelocity > 7)
        {
            // Angular velocity is held within ±7 on every call.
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
            // Kinematic on, rotations restored, velocities zeroed, then kinematic off. Position is
            // set by the caller; Out sets it first.
            objects[i].GetComponent<Rigidbody2D>().isKinematic = true;
        }

        for (int i = 0; i < objects.Length; i++)//Başlangıç Quaternion
        {
            objects[i].GetComponent<Transform>().rotation = objectsQuater[i];
        }

        for (int i = 0; i < objects.Length; i++)//Hız ve momentum sıfırlama
        {
            objects[i].GetComponent<Rigidbody2D>().velocity = Vector3.zero;
            objects[i].GetComponent<Rigidbody2D>().angularVelocity = 0;
        }

        for (int i = 0; i < objects.Length; i++)//Kinematik Kapat
        {
            objects[i].GetComponent<Rigidbody2D>().isKinematic = false;
        }

        // Clearing both raise flags lets the legs return to 0. zipla is left unchanged.
        ReleaseLeft();
        ReleaseRight();
        rst = false;
    }
    #endregion
}
