/*
 * Spawns customers into free seats. availableSeatForCustomers and seatPositions are parallel
 * arrays indexed by seat. Each frame, when creation is enabled and the game is not over, Update
 * rescans the free seats and picks one at random. createCustomer marks that seat as taken, spawns
 * a random customer prefab at the left edge and passes it the seat position as destination, which
 * CustomerController then walks toward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CustomerMoveController : MonoBehaviour
{
    [Header("Position")]
    public GameObject centerPosition;
    public GameObject top1Position;
    public GameObject top2Position;
    public GameObject top3Position;
    public GameObject bottom1Position;
    public GameObject bottom2Position;
    public GameObject bottom3Position;

    [Header("Prefab")]
    public GameObject prefabTop1Position;
    public GameObject prefabTop2Position;
    public GameObject prefabTop3Position;
    public GameObject prefabBottom1Position;
    public GameObject prefabBottom2Position;
    public GameObject prefabBottom3Position;
    private bool centerPoint;
    private bool top1Point;
    private bool top2Point;
    private bool top3Point;
    private bool bottom1Point;
    private bool bottom2Point;
    private bool bottom3Point;
    private bool canCreateNewCustomer;
    public static bool gameIsFinished;
    public bool[] availableSeatForCustomers;
    public Vector3[] seatPositions;
    public GameObject[] customers;
    List<int> freeSeatIndex = new List<int>();

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       if(canCreateNewCustomer) {
            if(!gameIsFinished) {
                // A nonzero result means some seat is free; the call also rebuilds freeSeatIndex,
                // which the next line indexes.
                if(monitorAvailableSeats() != 0){
                    createCustomer(freeSeatIndex[Random.Range(0, freeSeatIndex.Count)]);
                }
            }
        }
    }

    /// <summary>
    /// Example: flags {false, true, true} give freeSeatIndex [1, 2] and return -1; all false gives
    /// 0.
    /// </summary>
    int monitorAvailableSeats() {
        freeSeatIndex = new List<int>();
        for( int i = 0;i < availableSeatForCustomers.Length;i++) {
            if (availableSeatForCustomers[i]) {
                freeSeatIndex.Add(i);
            }
        }
        if(freeSeatIndex.Count > 0) {
            return -1;
        } else {
            return 0;
        }
        
    }

    /// <summary>
    /// Spawns the top1 prefab only while all three top flags are false, then sets top1Point so it
    /// cannot spawn again; MoveTowards shifts it at most 1 × deltaTime.
    /// </summary>
    void CheckPoint() {
        if (!top1Point) {
            if(!top2Point) {
                if(!top3Point) {
                    Debug.Log("top1");
                    GameObject go = Instantiate(prefabTop1Position);
                    Vector3 target = Vector3.MoveTowards(go.transform.position, top1Position.transform.position, 1f * Time.deltaTime);
                    go.transform.position = target;
                    top1Point = true;
                }
            }
        }
    }

    void createCustomer(int _seatIndex) {
        // Cleared at once, so Update spawns at most one customer per enabling.
        canCreateNewCustomer = false;
        GameObject customer = customers[Random.Range(0, customers.Length)];
        Vector3 seatPosition = seatPositions[_seatIndex];
        // Marked taken before spawning, so the next scan leaves this seat out.
        availableSeatForCustomers[_seatIndex] = false;

        int startingPos = -11;
       

        // Starts at x −11 on the center row, rotated 180° about y; destination is set after
        // Instantiate, which is after the customer's Awake.
        GameObject go = (GameObject)Instantiate(customer, new Vector3(startingPos, 0.8f, 0.2f), Quaternion.Euler(0f, 180f, 0f));
        go.GetComponent<CustomerController>().destination = seatPosition;
    }

}
