/*
 * Eleven button handlers each save a fixed colour number, 1 to 11, for the car currently viewed in
 * the garage and then call Materials.refreshMats. The key joins "carColor_" with
 * CarsArray.currentGarageViewCar, so each car has its own entry, and a later save overwrites an
 * earlier one.
 */
using UnityEngine;

public class chooseColor : MonoBehaviour {


	public void setColor1 () {

        // Example: with currentGarageViewCar equal to 4, the value 1 is saved under the key
        // "carColor_4".
        ES2.Save(1, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
	}
	
    public void setColor2()
    {

        ES2.Save(2, "carColor_" + CarsArray.currentGarageViewCar); 
        Materials.refreshMats();
    }

    public void setColor3()
    {

        ES2.Save(3, "carColor_" + CarsArray.currentGarageViewCar); 
        Materials.refreshMats();
    }

    public void setColor4()
    {

        ES2.Save(4, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor5()
    {

        ES2.Save(5, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor6()
    {

        ES2.Save(6, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor7()
    {

        ES2.Save(7, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor8()
    {

       ES2.Save(8, "carColor_" + CarsArray.currentGarageViewCar);
       Materials.refreshMats();
    }

    public void setColor9()
    {

        ES2.Save(9, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor10()
    {

        ES2.Save(10, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

    public void setColor11()
    {

        ES2.Save(11, "carColor_" + CarsArray.currentGarageViewCar);
        Materials.refreshMats();
    }

}
