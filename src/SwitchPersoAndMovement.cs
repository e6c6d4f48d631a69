/*
 * Drives the three playable characters. Update keeps selectedPlayer on an allowed character,
 * applies the 1/2/3 switch keys and zooms the camera with the scroll wheel. FixedUpdate then moves
 * the selected character and centres the camera on it. Crate and lever scripts read selectedPlayer
 * and the Player fields, and trigger scripts rewrite the allow flags, so these public fields are
 * shared state.
 */
using UnityEngine;

public class SwitchPersoAndMovement : MonoBehaviour {
    public float maxSpeed = 10f;
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public bool allowPlayer1;
    public bool allowPlayer2;
    public bool allowPlayer3;
    public GameObject selectedPlayer;
    private GameObject cameraPrincipale;
    private Camera cameraFromCP;


	void Start () {
        cameraPrincipale = GameObject.Find("Main Camera");
		cameraFromCP = cameraPrincipale.GetComponent<Camera>();
        selectedPlayer = Player1;

	}
	
	void Update () {
        // The checks run in order, so within one frame a disallowed Player1 can pass to Player2
        // and on to Player3.
        if (selectedPlayer == Player1 && allowPlayer1 == false)
        {
            selectedPlayer = Player2;
        }
        if (selectedPlayer == Player2 && allowPlayer2 == false)
        {
            selectedPlayer = Player3;
        }
        if (selectedPlayer == Player3 && allowPlayer3 == false)
        {
            // Example: with allows (true, false, false) and Player2 selected, the chain goes
            // Player2, Player3, Player1.
            selectedPlayer = allowPlayer1 == false && allowPlayer2 == true ? Player2 : Player1;
        }
        // A number key switches only to an allowed character other than the current one.
        if (Input.GetKeyDown(KeyCode.Alpha1) && selectedPlayer != Player1 && allowPlayer1 == true)
        {
            selectedPlayer = Player1;
        }
        if (Input.GetKeyDown(KeyCode.Alpha2) && selectedPlayer != Player2 && allowPlayer2 == true)
        {
            selectedPlayer = Player2;
        }
        if (Input.GetKeyDown(KeyCode.Alpha3) && selectedPlayer != Player3 && allowPlayer3 == true)
        {
            selectedPlayer = Player3;
        }
		// One unit per frame, orthographicSize stays between 6 and 13: at 13 zooming out stops, at
		// 6 zooming in stops.
		if(Input.GetAxis("Mouse ScrollWheel") < 0 && cameraFromCP.orthographicSize < 13)
		{
			cameraFromCP.orthographicSize += 1 ;
		}
		if(Input.GetAxis("Mouse ScrollWheel") > 0 && cameraFromCP.orthographicSize > 6)
		{
			cameraFromCP.orthographicSize -= 1 ;
		}
	}

    void FixedUpdate()
    {


        // Raw keyboard axes are -1, 0 or 1, so full right gives velocity (10, 0) and moveX 1.
        float horizontal = Input.GetAxisRaw("Horizontal");
        float vertical = Input.GetAxisRaw("Vertical");
        selectedPlayer.GetComponent<Animator>().SetFloat("moveX", horizontal);
        selectedPlayer.GetComponent<Animator>().SetFloat("moveY", vertical);
        selectedPlayer.GetComponent<Rigidbody2D>().velocity = new Vector2(horizontal * maxSpeed, vertical * maxSpeed);
        cameraPrincipale.transform.position = new Vector3(selectedPlayer.transform.position.x, selectedPlayer.transform.position.y, -10);

    }
}
