/*
 * Runs the reception scene. It fills every seat with a randomly picked customer, one spawn at a
 * time, and then marks the scene ready to play. Update drives the spawning and also handles the
 * public flag canCustomerMoveToAvailableSeat. Whenever that flag is raised, a one-frame reshuffle
 * sends customers from listCustomer to new seat positions, alternating a top and a bottom pattern
 * and rotating the list after each bottom one. GotoGamePlay switches to the dressing room after
 * two seconds, and MenuButton opens the shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainGameController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static MainGameController _instance = null;
    
    float delay;
    bool canCreateNewCustomer;
    Animator receptionAnimator;
    
    /// <summary>
    /// Static, so it is shared across instances; while it is true, no more customers are spawned.
    /// </summary>
    public static bool gameIsFinished;
    GameObject childCharacterPlayer;

    public bool[] availableSeatForCustomers;
    public Vector3[] seatPositions;
    public GameObject[] customers;

    public GameObject receptionObj;
    public bool isCustomerGotoTheDressingRoom;

    public bool canCustomerMoveToAvailableSeat;
    [Header("Reception Scene")]
    public GameObject receptionMenu;
    public GameObject receptionBackground;
    public GameObject receptionCharactoerPlayer;
    public GameObject dressingRoomBackground;

    [Header("Shop Scene")]
    public GameObject dressShop;
    [Header("Model Suite")]
    public Image girlBody;
    public Image girlEye;
    public Image girlShirts;
    public Image girlPants;
    public Image girlDresses;
    public Image girlHair;
    public Image girlBags;
    public Image girlShoes;
    public Image girlNecklace;
    int i;
   
    bool createSeatComplete;
    bool readyToPlay;

    List<GameObject> listCustomer;
    bool isMoveTop = true;
    bool topFirstRound = true;
    List<int> freeSeatIndex = new List<int>();

    public void Awake(){
        _instance = this;
        
        //show
        receptionCharactoerPlayer.SetActive(true);
     
        // Minimum time in seconds between two customer spawns.
        delay = 0.25f;
        listCustomer = new List<GameObject>();
      
        receptionAnimator = receptionObj.GetComponent<Animator>();
        dressingRoomBackground.SetActive(false);
        // All seats are marked free here, and spawning stays off until Start has waited 0.1
        // seconds.
        Init();
    }

    void Init()
    {
        canCreateNewCustomer = false;
        for(int i = 0; i < availableSeatForCustomers.Length; i++){
            availableSeatForCustomers[i] = true;
        }
    }

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.1f);
        canCreateNewCustomer = true;
    }

    void Update()
    {
 		if(canCreateNewCustomer && !gameIsFinished && !createSeatComplete){

            // MonitorAvailableSeats returns -1 when any seat is free and 0 when none is, not a
            // count. The lowest free index is filled first, so seats fill in order 0, 1, 2, and
            // listCustomer[k] starts at seat k.
            if(MonitorAvailableSeats() != 0){
                CreateCustomer(freeSeatIndex[0]);
            }else{
                // Once no seat is free, the spawn branch never runs again.
                createSeatComplete = true;
                readyToPlay = true;

              
            }
          
        }

        //move time
        if(canCustomerMoveToAvailableSeat){
            //top
            if(isMoveTop){
  

                // Both patterns read listCustomer up to index 6, so they need at least seven
                // customers, and therefore seven seats and seven positions.
                if(listCustomer.Count > 0){
                    if(topFirstRound){
                         // Top pattern: list entries 1, 3, 5 and 0 go to seats 0, 1, 3 and 5.
                         GameObject cus0 = listCustomer[1];                    
                        cus0.GetComponent<CustomerController>().destination = seatPositions[0];
                        cus0.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus1 = listCustomer[3];                    
                        cus1.GetComponent<CustomerController>().destination = seatPositions[1];
                        cus1.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus3 = listCustomer[5];                    
                        cus3.GetComponent<CustomerController>().destination = seatPositions[3];
                        cus3.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus5 = listCustomer[0];                    
                        cus5.GetComponent<CustomerController>().destination = seatPositions[5];
                        cus5.GetComponent<CustomerController>().MoveToAvailableSeat();

                        topFirstRound = false;

                    }else{
                        GameObject cus0 = listCustomer[1];                    
                        cus0.GetComponent<CustomerController>().destination = seatPositions[0];
                        cus0.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus1 = listCustomer[3];                    
                        cus1.GetComponent<CustomerController>().destination = seatPositions[1];
                        cus1.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus3 = listCustomer[5];                    
                        cus3.GetComponent<CustomerController>().destination = seatPositions[3];
                        cus3.GetComponent<CustomerController>().MoveToAvailableSeat();

                        GameObject cus5 = listCustomer[0];                    
                        cus5.GetComponent<CustomerController>().destination = seatPositions[5];
                        cus5.GetComponent<CustomerController>().MoveToAvailableSeat();

                    }
                       
                    
                }
                // Clearing the flag makes each request move customers once, and toggling isMoveTop
                // makes requests alternate between top and bottom.
                isMoveTop = false;
                canCustomerMoveToAvailableSeat = false;

            }else{
                 if(listCustomer.Count > 0){
                    // Bottom pattern: list entries 2, 4, 6 and 1 go to seats 0, 2, 4 and 6.
                    GameObject cus0 = listCustomer[2];
                    cus0.GetComponent<CustomerController>().destination = seatPositions[0];
                    cus0.GetComponent<CustomerController>().MoveToAvailableSeat();

                    GameObject cus1 = listCustomer[4];
                    cus1.GetComponent<CustomerController>().destination = seatPositions[2];
                    cus1.GetComponent<CustomerController>().MoveToAvailableSeat();         

                    GameObject cus3 = listCustomer[6];
                    cus3.GetComponent<CustomerController>().destination = seatPositions[4];
                    cus3.GetComponent<CustomerController>().MoveToAvailableSeat();

                    GameObject cus5 = listCustomer[1];
                    cus5.GetComponent<CustomerController>().destination = seatPositions[6];
                    cus5.GetComponent<CustomerController>().MoveToAvailableSeat();
                }
                isMoveTop = true;
                canCustomerMoveToAvailableSeat = false; 


                // The copy is needed because rewriting listCustomer in place would overwrite
                // entries that have not been read yet.
                List<GameObject> newCustomerOrder = new List<GameObject>();
                for(int i = 0; i < listCustomer.Count;i++){
                    newCustomerOrder.Add(listCustomer[i]);
                }

                // Rotates the first seven entries by two, so [A,B,C,D,E,F,G] becomes
                // [C,D,E,F,G,A,B]; entries past index 6 stay where they are.
                listCustomer[0] = newCustomerOrder[2];
                listCustomer[1] = newCustomerOrder[3];
                listCustomer[2] = newCustomerOrder[4];
                listCustomer[3] = newCustomerOrder[5];
                listCustomer[4] = newCustomerOrder[6];
                listCustomer[5] = newCustomerOrder[0];
                listCustomer[6] = newCustomerOrder[1];
            }
           
        } 

    }

    /// <summary>
    /// Re-enables spawning after delay, so Update creates at most one customer per 0.25 seconds.
    /// </summary>
    IEnumerator reactiveCustomerCreation(){
        yield return new WaitForSeconds(delay);
        canCreateNewCustomer = true;
    }

    int MonitorAvailableSeats(){
      
        // Rebuilt on every call, so it lists the free seats in ascending order as of this frame.
        freeSeatIndex = new List<int>();
      
        for(int i = 0; i < availableSeatForCustomers.Length; i++){

            if(availableSeatForCustomers[i] == true){
                freeSeatIndex.Add(i);
            }

        }

        if(freeSeatIndex.Count > 0){
            return -1;
        }else{
            return 0;
        }
    }

    void CreateCustomer(int _seatIndex){
    
        // Spawning is turned off before the coroutine starts, so the next spawn waits for the
        // delay.
        canCreateNewCustomer = false;
        StartCoroutine(reactiveCustomerCreation());

        // Random.Range with integer bounds excludes the upper bound, so any prefab index from 0 to
        // customers.Length - 1 can be picked.
        GameObject value = customers[Random.Range(0,customers.Length)];
        Vector3 desPos = seatPositions[_seatIndex];
        // The seat is marked taken at once, so the next scan skips it.
        availableSeatForCustomers[_seatIndex] = false;

    
        int spawnPointX = -5;
        GameObject newChar = Instantiate(value, new Vector3(spawnPointX,0.8f,0.2f), Quaternion.Euler(0,0,0)) as GameObject ;
        // New customers start at x = -5 under the object named "CharacterPlayer", and their
        // controller receives the seat position as its destination.
        newChar.transform.parent = GameObject.Find("CharacterPlayer").transform;
        newChar.GetComponent<CustomerController>().destination = desPos;
        listCustomer.Add(newChar);
    }

    void GoingToDressingRoom(){
        //Dissappear reception menu
        receptionMenu.SetActive(false);

        //Dissapear character player
        SpriteRenderer[] renderer = receptionCharactoerPlayer.GetComponentsInChildren<SpriteRenderer>();
        // Only the sprite renderers are turned off; the player object itself stays active.
        for(int i = 0; i < renderer.Length; i++){
            renderer[i].enabled = false;
        }
      
        receptionBackground.SetActive(false);
        dressingRoomBackground.SetActive(true);


    } 

    public void GotoGamePlay()
    {
        // Until every seat is filled the call does nothing. After that, each call sets the flag
        // and schedules the dressing room switch two seconds later.
        if(readyToPlay)
        {
            isCustomerGotoTheDressingRoom = true;
            Invoke("GoingToDressingRoom",2);   
        }
    }

    /// <summary>
    /// Only button number 1, which opens the shop, is handled; other numbers are ignored.
    /// </summary>
    public void MenuButton(int buttonNumber)
    {
        //open shop      
        if(buttonNumber == 1){
            dressShop.SetActive(true);
        }
    }



}
