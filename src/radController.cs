using UnityEngine;


/// <summary>
/// Fills the wheel with aantalInRad cars in a circle of radius 25, with rarity chosen by the kans
/// percentages.
/// </summary>
public class radController : MonoBehaviour
{
    //frames in de draaicyl
    public Transform frameGroen;
    public Transform frameBlauw;
    public Transform framePaars;
    public Transform frameGoud;
    //auto's in de draaicyl
    public Transform[] commonCar;
    public Transform[] rareCar;
    public Transform[] epicCar;
    public Transform[] legendaryCar;
    //kansen in de draaicyl
    public int kansCommon = 0;
    public int kansRare = 0;
    public int kansEpic = 0;
    public int kansLegendary = 0;
    //echte kansen
    public int echtekansCommon = 0;
    public int echtekansRare = 0;
    public int echtekansEpic = 0;
    public int echtekansLegendary = 0;
    //aantal dingen in de draaicyl
    public int aantalInRad = 0;

	// Use this for initialization
	void Start ()
    {
        // Nothing is spawned unless both sets of percentages add up to exactly 100.
        if (kansCommon + kansRare + kansEpic + kansLegendary != 100)
        {
            //als kanscommon+kanslegendary+kanspaars+kansblauw niet 100 is, komt er deze error
            Debug.Log("de kansen opgeteld zijn niet gelijk aan 100%, check wat je hebt ingevuld");
        }
        else if (echtekansCommon + echtekansRare + echtekansEpic + echtekansLegendary != 100)
        {
            //als echtekanscommon+echtekanslegendary+echtekanspaars+echtekansblauw niet 100 is, komt er deze error
            Debug.Log("de echte kansen opgeteld zijn niet gelijk aan 100%, check wat je hebt ingevuld");
        }
        else
            fillRad();
    }

    void fillRad()
    {
        for (int i = 0; i < aantalInRad; i++) //hoeveel autos je in het rad wilt hebben
        {
            // Range(0,100) yields 0 to 99, so kleur below kansCommon means a common car; with
            // 60/25/10/5, 0-59 common, 60-84 rare, 85-94 epic, 95-99 legendary.
            int kleur = Random.Range(0, 100);
            float XPos = 0;
            // This value is always overwritten by the sine below.
            float YPos = 3 * i;
            float ZPos = 0;
            // The step is divided as floats, so with 7 cars it is 51.43 degrees and the circle is even.
            float aantalGraden = i * (360f / aantalInRad);
            ZPos = 25 * Mathf.Cos(aantalGraden * Mathf.PI / 180);
            YPos = 25 * Mathf.Sin(aantalGraden * Mathf.PI / 180);

            // Each rarity array must be non-empty whenever its range can be hit, or the indexing
            // fails.
            if (kleur <= kansCommon - 1)
            {
                //groene auto's
                kleur = Random.Range(0, commonCar.Length);
                Instantiate(frameGroen, new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(0, 0, 0)));
                Instantiate(commonCar[kleur], new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(-20, 45, -20)));
                continue;
            }

            else if (kleur <= kansCommon + kansRare - 1)
            {
                //blauwe auto's
                kleur = Random.Range(0, rareCar.Length);
                Instantiate(frameBlauw, new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(0, 0, 0)));
                Instantiate(rareCar[kleur], new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(-20, 45, -20)));
                continue;
            }

            else if (kleur <= kansCommon+kansRare+kansEpic - 1)
            {
                //paarse auto's
                kleur = Random.Range(0, epicCar.Length);
                Instantiate(framePaars, new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(0, 0, 0)));
                Instantiate(epicCar[kleur], new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(-20, 45, -20)));
                continue;
            }
            else
            {
                //legendary auto's, die je niet als random auto zijn
                kleur = Random.Range(0, legendaryCar.Length);
                Instantiate(frameGoud, new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(0, 0, 0)));
                Instantiate(legendaryCar[kleur], new Vector3(XPos, YPos, ZPos), Quaternion.Euler(new Vector3(-20, 45, -20)));
                continue;
            }
        }
    }
    // Update is called once per frame
    void Update ()
    {

    }
}
