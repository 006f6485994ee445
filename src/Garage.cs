/*
 * Lets the player browse, buy and pick a car within the current car type before starting a level.
 * OnEnable restores the saved car index, activates only that car's object and may show the type's
 * intro text once. mUpdate then syncs the arrows, buy button and price. clickLeft and clickRight
 * swap the active car object, and mUpdate writes the browsed index back to DataManager.currentCar.
 * clickBuy pays in diamonds from the price table, and clickNext starts the game only when the
 * shown car is owned.
 */
using UnityEngine;
using System;

public class Garage : CustomUnitySingleton<Garage> {
    
    public GameObject menuPanel;
    public GameObject garageObject;
    public GameObject buyButton;
    public UILabel buyLabel;
    public GameObject leftButton;
    public GameObject rightButton;

    public CarCollection[] carsGroup;

    private int carIndex;

    /// <summary>
    /// Rows are car types and columns are car indices. Index 0 is free and counts as owned, and a
    /// group with more than 10 cars would overrun a row.
    /// </summary>
    private readonly int[,] carPricesDiamonds = {{0,2,3,5,10,15,20,60,80,100},{0,2,5,18,30,0,0,0,0,0}};

    /// <summary>
    /// Resolved through carType on every access, so it follows DataManager.currentCarType at the
    /// time of the call.
    /// </summary>
    private GameObject[] cars {
        get {
            return carsGroup[carType].c;
        }
    }

    private void OnEnable() {
        CustomUnitySingleton<UserInterface>.Instance.setPanelEnabled();
        CustomUnitySingleton<UserInterface>.Instance.setBasePanel(menuPanel);
        garageObject.SetActive(true);

        // The saved index must fit the current group, because it is used directly for activation
        // and price lookup.
        carIndex = CustomUnitySingletonPersistent<DataManager>.Instance.currentCar;
        for(int i = 0; i < carsGroup.Length; i++) {
            for(int j = 0; j < carsGroup[i].c.Length; j++) {
                carsGroup[i].c[j].SetActive(i == carType && j == carIndex);
            }
        }

        // Shown only below level 2 and once per group. shownText is internal, so Unity does not
        // serialize it and it lives only in memory.
        if(CustomUnitySingletonPersistent<DataManager>.Instance.currentLevelNormal < 2 && !carsGroup[carType].shownText) {
            carsGroup[carType].shownText = true;
            CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.introPanel);
            CustomUnitySingleton<UserInterface>.Instance.introPanel.GetComponent<IntroPanel>().showText(0,carsGroup[carType].textIntro[0],carsGroup[carType].textIntro[1]);
        }

        mUpdate();
    }

    private void OnDisable() {
        if(garageObject != null) {
            garageObject.SetActive(false);
        }
    }

    public void clickNext() {
        // A locked car cannot start the game, even though mUpdate has already stored its index.
        if(isCarBought) {
            CustomUnitySingletonPersistent<DataManager>.Instance.currentCar = carIndex;
            CustomUnitySingleton<UserInterface>.Instance.changeScreen("game");
        }
    }
    
    public void clickRight() {
        // The bound comes from the same group that cars uses, so carIndex never goes past the last
        // car.
        if(carIndex < carsGroup[CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType].c.Length - 1) {
            cars[carIndex].SetActive(false);
            cars[++carIndex].SetActive(true);
            mUpdate();
        }
    }
    
    public void clickLeft() {
        if(carIndex > 0) {
            cars[carIndex].SetActive(false);
            cars[--carIndex].SetActive(true);
            mUpdate();
        }
    }
    
    private void mUpdate() {
        // The browsed index is saved at once, so the selection survives leaving the screen.
        CustomUnitySingletonPersistent<DataManager>.Instance.currentCar = carIndex;
        leftButton.SetActive(carIndex != 0);
        rightButton.SetActive(carIndex != carsGroup[CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType].c.Length - 1);
        
        buyButton.SetActive(!isCarBought);
        buyLabel.text = "Buy for " + carPricesDiamonds[CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType,carIndex];
    }

    public void clickBuy() {
        if(!isCarBought) {
            // With a price of 5 and 7 diamonds, 2 remain. The car is then recorded, and mUpdate
            // re-reads isCarBought to refresh the buy button.
            if(CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds >= carPricesDiamonds[CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType,carIndex]) {
                CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.diamonds -= carPricesDiamonds[CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType,carIndex];
                CustomUnitySingletonPersistent<DataManager>.Instance.buyNewCar(carIndex);
                mUpdate();
            } else {
                CustomUnitySingleton<UserInterface>.Instance.goToPanel(CustomUnitySingleton<UserInterface>.Instance.storePanel);
            }
        }
    }

    public bool isCarBought {
        get {
            // A car counts as owned if it is index 0, is marked in boughtCars, or the game type is
            // Web.
            return carIndex == 0 || CustomUnitySingletonPersistent<DataManager>.Instance.persistentObject.boughtCars[carType, carIndex] || CustomUnitySingletonPersistent<GameManager>.Instance.gameType == GameManager.GameType.Web;
        }
    }

    public int carType {
        get {
            return CustomUnitySingletonPersistent<DataManager>.Instance.currentCarType;
        }
    }

    [Serializable]
    public class CarCollection {
        internal bool shownText = false;
        public string[] textIntro;
        public GameObject[] c;
    }
}
