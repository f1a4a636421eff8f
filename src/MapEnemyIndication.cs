/*
 * Moves a UI marker so it mirrors how far the player has moved since Start. World x shifts the
 * marker's x, and world z shifts its y in the opposite direction.
 */
using UnityEngine;

public class MapEnemyIndication : MonoBehaviour {
    public Transform player;
    public RectTransform playerIndicator;
    private Vector3 OriginalIndicatorPosition, OriginalPosition;
    private Vector3 offset = Vector3.zero;

    
    void Start()
    {
        player = player ? player : GameObject.FindGameObjectWithTag("Player").transform;
        OriginalPosition = player.position;
        OriginalIndicatorPosition = playerIndicator.position;
    }

    // Update is called once per frame
    void Update()
    {

        offset = player.position - OriginalPosition;
        print(offset);
        // Example: the player moves 3 along world z and 2 along x, so the marker moves 2 right and
        // 3 down from where it started.
        playerIndicator.position = new Vector3(OriginalIndicatorPosition.x + offset.x, OriginalIndicatorPosition.y-offset.z, OriginalIndicatorPosition.z);
    }

}
