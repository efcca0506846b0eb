/*
 * Links one garden plot to the events of Interactive: a touch marks the Plant selected and records
 * its position, and arrival runs the garden steps.
 */
using UnityEngine;

public class OvenGarden : Interactive {


    [SerializeField] private Plant plant;
    [SerializeField] private GardenManager gm;

    private void Start()
    {
        // Handlers run in subscription order, so the switch PickUp makes to "ResetPlant" is
        // cleared by ResetPlant in the same arrival.
        onPlayerTrigger += gm.ActiveTrigger;
        onPlayerTrigger += plant.ChangeSate;
        onPlayerTrigger += plant.Water;
        onPlayerTouch += plant.IsSelected;
        onPlayerTrigger += plant.PickUp;
        onPlayerTouch += plant.GetPosition;
        onPlayerTrigger += plant.ResetPlant;
        base.Start();
    }

    private void OnDestroy() {
        onPlayerTrigger -= gm.ActiveTrigger;
        onPlayerTrigger -= plant.ChangeSate;
        onPlayerTrigger -= plant.Water;
        onPlayerTrigger -= plant.PickUp;
        onPlayerTouch -= plant.GetPosition;
        onPlayerTrigger -= plant.ResetPlant;
        base.OnDestroy();
    }



}
