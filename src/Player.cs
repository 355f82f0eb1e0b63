/*
 * Moves the cook around a ring of waypoint nodes and tracks what each hand carries. A move request
 * picks the shorter direction around the ring. movePlayer then tweens one node at a time and calls
 * itself from each tween's completion callback until the path is used up, after which GameManager
 * receives the destination object. Before each step the walking animation is chosen from the
 * step's direction and from how many hands hold objects. The canvas draw order is also swapped so
 * the cook appears in front of or behind the center table.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public static Player instance;
    /// <summary>
    /// True while that hand is empty. Shelf sets these to false itself when it fills a hand, while
    /// the animation methods look at objectInLeftHand and objectInRightHand instead of these flags.
    /// </summary>
    public bool isRightHandFree;
    public bool isLeftHandFree;
    public bool playerAvailable;
    public GameObject objectInLeftHand;
    public GameObject objectInRightHand;
    public float PlayerSpeed = 5;
    public GameObject destinitionObject;
    /// <summary>
    /// Waypoints forming a closed ring; every path is a list of indexes into this array, and node
    /// 5's height is a special case in changeLayer.
    /// </summary>
    public GameObject[] nodeObjects;
    public GameObject[] changeLayerObjects;
    public GameObject centerTable;
    public GameObject rightHandObjectPosition;
    public GameObject leftHAndObjectPosition;
    /// <summary>
    /// Only its Length is read, as the ring size that shortestPathAlgorithm wraps around; the
    /// indexes it produces are used on nodeObjects.
    /// </summary>
    public int[] nodeIndexes;
    public int sourceIndex;
    public int destinitionIndex;
    public int movementCounter;
    /// <summary>
    /// Remaining node indexes for the current trip, consumed in order through movementCounter and
    /// cleared on arrival.
    /// </summary>
    public List<int> shortestPathList = new List<int>();
    public Animator playerAnimation;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        // The cook starts on node 0, which is the origin of the first route.
        sourceIndex = 0;
        transform.position = nodeObjects[0].transform.position;
    }


    public void rightHandFill()
    {
        isRightHandFree = false;
    }
    public void leftHandFill()
    {
        isLeftHandFree = false;
    }
    /// <summary>
    /// Returns 1 when the left hand is free, else 2 when the right is free, else 0, so the left
    /// hand is filled first.
    /// </summary>
    public int playerHandFree()
    {
        if (isLeftHandFree)
        {
            return 1;
        }
        else if (isRightHandFree)
        {
            return 2;
        }
        return 0;
    }
    /// <summary>
    /// True when at least one hand is free; the result is also cached in playerAvailable.
    /// </summary>
    public bool isPlayerAvailable()
    {
        if(isLeftHandFree == false && isRightHandFree == false)
        {
            playerAvailable = false;
            return playerAvailable;
        }
        else
        {
            playerAvailable = true;
            return playerAvailable;
        }
    }

    public void moveTowards(GameObject destination, int destinitionIndex)  
    {
        // Stops any step in progress so a new tap re-routes from sourceIndex, which already points
        // at the node being walked to.
        LeanTween.cancel(gameObject);
        // A tap on the node the cook stands on or is walking to still yields a one-entry path, in
        // place of what is left of a cancelled trip, so the same arrival callback fires and
        // GameManager still hears of it.
        if (sourceIndex != destinitionIndex)
            shortestPathList = shortestPathAlgorithm(destinitionIndex);

        else
            shortestPathList = new List<int> { destinitionIndex };

        movementCounter = 0;
        destinitionObject = destination;
        movePlayer();
    }

    /// <summary>
    /// Walks one path entry: picks the animation and layer, then tweens to the node; the completion
    /// callback either recurses for the next entry or finishes the trip.
    /// </summary>
    public void movePlayer()
    {
        int pathLength = shortestPathList.Count;
        changeLayer();
        // Positions are scaled by 100 before being compared to choose a direction.
        float sourcePositionY = transform.position.y * 100f;
        float destinitionPositionY = nodeObjects[shortestPathList[movementCounter]].transform.position.y * 100f;
        float sourcePositonX = transform.position.x * 100;
        float destinitionPositionX = nodeObjects[shortestPathList[movementCounter]].transform.position.x * 100f;
        changeDirections(sourcePositionY, sourcePositonX, destinitionPositionY, destinitionPositionX);
        // Set before the tween ends, so a cancel midway treats the target node as the current one.
        sourceIndex = shortestPathList[movementCounter];
        {
            // setSpeed makes the duration follow the distance at PlayerSpeed instead of the 0.3 s
            // given here.
            LeanTween.move(gameObject, nodeObjects[shortestPathList[movementCounter]].transform.position, 0.3f).setSpeed(PlayerSpeed).setOnComplete(() =>
            {
                movementCounter++;
                // pathLength was captured before this tween, so the recursion runs through the
                // same list; after the last entry the counter is reset, the list emptied and
                // arrival reported.
                if (movementCounter < pathLength)
                {
                    LeanTween.cancel(gameObject);
                    changeLayer();
                    movePlayer();
                }
                else
                {
                    changeLayer();
                    movementCounter = 0;
                    shortestPathList.Clear();
                    playerReachedOnDestinition();
                    
                }
            });
        }
    }
    /// <summary>
    /// Vertical movement wins over horizontal, so a step that changes both shows back or forward;
    /// moving up shows the back, moving down the front. The animation set depends on whether zero,
    /// one or two hands hold objects, and a step with no real change on either axis leaves the
    /// state as it was.
    /// </summary>
    public void changeDirections(float sPosY,float sPosX,float dPosY,float dPosX)
    {
        if (objectInLeftHand == null && objectInRightHand == null)
        {
            if (sPosY < dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.turnBack);
            }
            else if (sPosY > dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.forward);
            }
            else if (sPosX < dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.turnRight);
            }
            else if (sPosX > dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.turnLeft);
            }
            
        }
        else if (objectInLeftHand != null && objectInRightHand != null)
        {
            if (sPosY < dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.BackWith2Dish);
            }
            else if (sPosY > dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.forwardWith2Dish);
            }
            else if (sPosX < dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.rightWith2Dish);
            }
            else if (sPosX > dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.leftWith2Dish);
            }
        }
        else if((objectInLeftHand != null && objectInRightHand == null) || (objectInLeftHand == null && objectInRightHand != null)){
            if (sPosY < dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.BackWith1Dish);
            }
            else if (sPosY > dPosY && !Mathf.Approximately(sPosY, dPosY))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.forwardWith1Dish);
            }
            else if (sPosX < dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.rightWith1Dish);
            }
            else if (sPosX > dPosX && !Mathf.Approximately(sPosX, dPosX))
            {
                playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.leftWith1Dish);
            }
        }
    }
    /// <summary>
    /// Sets draw order by height: below the first marker the table draws behind the cook (0 vs 3),
    /// above the second it draws in front (4 vs 3), and between them the last setting stays. Being
    /// exactly at node 5's height forces the table behind.
    /// </summary>
    public void changeLayer()
    {
        if (transform.position.y < changeLayerObjects[0].transform.position.y)
        {
            GetComponent<Canvas>().sortingOrder = 3;
            centerTable.GetComponent<Canvas>().sortingOrder = 0;
        }
        else if (transform.position.y > changeLayerObjects[1].transform.position.y)
        {
            GetComponent<Canvas>().sortingOrder = 3;
            centerTable.GetComponent<Canvas>().sortingOrder = 4;
        }
        if(transform.position.y == nodeObjects[5].transform.position.y)
        {
            GetComponent<Canvas>().sortingOrder = 3;
            centerTable.GetComponent<Canvas>().sortingOrder = 0;
        }
    }
    /// <summary>
    /// Builds both directions around the ring and returns the shorter; each list holds the nodes to
    /// visit, without the start and with the destination. With 8 nodes, from 1 to 6, the increasing
    /// list is 2,3,4,5,6 (5 steps) and the decreasing list is 0,7,6 (3 steps), so the decreasing
    /// one is returned. Ties also go to the decreasing list.
    /// </summary>
    public List<int> shortestPathAlgorithm(int destinitionIndex)
    {
        int newSourceIndex = sourceIndex;
        List<int> rightPathList = new List<int>();
        List<int> leftPathList = new List<int>();

        while (newSourceIndex != destinitionIndex)
        {
            // Stepping past the last index wraps to 0.
            newSourceIndex++;
            if(newSourceIndex == nodeIndexes.Length)
            {
                newSourceIndex = 0;
            }
            rightPathList.Add(newSourceIndex);
        }
        newSourceIndex = sourceIndex;
        while (newSourceIndex != destinitionIndex)
        {
            newSourceIndex--;
            // On dropping below 0 the index is set to Length without being recorded; the next pass
            // decrements it to the last node, so the wrap adds no extra entry.
            if(newSourceIndex < 0)
            {
                newSourceIndex = nodeIndexes.Length;
            }
            else
            {
                leftPathList.Add(newSourceIndex);
            }
        }
        if(rightPathList.Count < leftPathList.Count)
        {
            return rightPathList;
        }
        else
        {
            return leftPathList;
        }
    }
    /// <summary>
    /// Snaps each held object to its hand anchor and shows it.
    /// </summary>
    public void setHandsObjectPosition()
    {
        if(objectInRightHand != null)
        {
            objectInRightHand.transform.position = rightHandObjectPosition.transform.position;
            objectInRightHand.SetActive(true);
        }
        if(objectInLeftHand != null)
        {
            objectInLeftHand.transform.position = leftHAndObjectPosition.transform.position;
            objectInLeftHand.SetActive(true);
        }
    }
    public void setNativeSize()
    {
        gameObject.GetComponent<Image>().SetNativeSize();
    }
    public void changeIdleAnimationOfPlayer()
    {

        if (objectInLeftHand == null && objectInRightHand == null)
        {
            playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.IdleFront);

        }
        else if (objectInLeftHand != null && objectInRightHand != null)
        {
            playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.IdleFrontWith2Dish);

        }
        else if ((objectInLeftHand != null && objectInRightHand == null) || (objectInLeftHand == null && objectInRightHand != null))
        {
            playerAnimation.SetInteger(GameConstants.stateOfPlayer, GameConstants.IdleFrontWith1Dish);
        }
    }
    /// <summary>
    /// Called from the last step's callback: sets the idle pose for the current load, then hands
    /// the destination object to GameManager.
    /// </summary>
    public void playerReachedOnDestinition()
    {
        changeIdleAnimationOfPlayer();
        GameManager.instance.playerReachedOnDestinition(destinitionObject);
    }
    /// <summary>
    /// When the cook has more than four children, destroys the child at index 4; only one child is
    /// removed per call. Shelf calls this right after parenting a new clone to the cook.
    /// </summary>
    public void deleteChildMoreThanLimmit()
    {
        if(transform.childCount > 4)
        {
            Destroy(transform.GetChild(4).gameObject);
        }
    }
}
