/*
 * Scrolls the camera upward and recycles the road pieces, and moves the car a fixed step per left
 * or right button press. Road pieces leapfrog: each time the camera passes pathDistanseCounter,
 * the next piece in turn moves ahead of all the others. It stops while EnemyCarMnager.isGameOver
 * is set, but Escape still returns to the home scene.
 */
using UnityEngine;

public class MainScript : MonoBehaviour
{

    public Transform Car;

    public GameObject Left;
    public GameObject Right;

    public Transform tranCam;

    public float carSpeed;

    public int pathDistanseCounter = 15;

    public int pathDistanse=10  ;

    public float TurnSpeed;
    public Transform[] Roads;

    public int currntPathToMove;
    public float speedAcc = 10;

    public static MainScript _instanse;

    public float speed=0.1f;



    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;



    // Use this for initialization
    void Start()
    {
        _instanse = this;
    }


	// Update is called once per frame
	void Update()
	{
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }
        if(EnemyCarMnager.instanse.isGameOver)
        {
            return;
        }
		tranCam.position +=  new Vector3(0,carSpeed * Time.deltaTime,0);
		// With pathDistanse 10 and three roads, crossing y 15 moves road 0 up 30 units and moves
		// the next threshold to 25.
		if(tranCam.position.y > pathDistanseCounter)
		{
			pathDistanseCounter += pathDistanse;
			Roads [currntPathToMove++].position+=  new Vector3(0,pathDistanse * Roads.Length,0);  
			// Wraps the index so the roads are reused in turn.
			if(currntPathToMove == Roads.Length)
			{
				currntPathToMove = 0;
			}
		}
    }

    public void LeftButtonClick()
    {
        Debug.Log("Left");
        Car.position -= new Vector3(TurnSpeed, 0, 0);
        // At the edge the button's collider is disabled so it can no longer be clicked, and a move
        // to either side re-enables the opposite button.
        if (Car.position.x <= -1.9f)
        {
            Left.GetComponent<Collider>().enabled = false;
        }
        Right.GetComponent<Collider>().enabled = true;
    }

    public void RightButtonClick()
    {
        Debug.Log("Right Click");
        Car.position += new Vector3(TurnSpeed, 0, 0);
        if (Car.position.x >= 1.9)
        {
            Right.GetComponent<Collider>().enabled = false;
        }
        Left.GetComponent<Collider>().enabled = true;
    }


    public void BtnRestert()
    {
        Debug.Log("Click Restart ");
    }

    public void BtnHome()
    {
        Debug.Log("Click Home");
    }
}
