/*
 * Holds a road tile's data. In Awake, each of the first four connectedTo flags that is set marks
 * connectedTo2 with 1 unless it already holds 2. When omgeving is false, Awake also copies the 8
 * serialized hokjesLijst rows into the 8×8 bouwGrond grid, because Unity does not serialize
 * two-dimensional arrays.
 */
using UnityEngine;

public class omgevingValues : MonoBehaviour {

    public int shape;
    public BooleanList[] hokjesLijst;
    public bool[,] bouwGrond = new bool[8, 8];
    public bool[] connectedTo;
    public int[] connectedTo2;
    public bool notAvailable;
    public bool omgeving;

    [System.Serializable]
    public class BooleanList
    {
        /*** A named array of bools. ***/

        public bool[] hokje; // The controlling bool array.
    }
    void Awake(){
        for (int i = 0; i<4; i++){
            if(connectedTo[i] && connectedTo2[i] != 2){
                connectedTo2[i] = 1;
        }
        }
        if (!omgeving)
        {
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    bouwGrond[i,j] = hokjesLijst[i].hokje[j];
                }
            }
        }
    }
}
