/*
 * Reads the saved "level" count at start and destroys that many objects, in order, across four
 * inspector arrays of twenty entries each. A count n removes the first n entries of the combined
 * sequence objects, summerObjects, fallObjects, winterObjects. For example, a level of 23 destroys
 * all twenty of objects plus summerObjects[0] through [2]. Nothing runs after Start, so the
 * removal happens once per scene load.
 */
using UnityEngine;

public class LevelLock : MonoBehaviour {
	
	public GameObject[] objects;
	public GameObject[] summerObjects;
	public GameObject[] fallObjects;
	public GameObject[] winterObjects;
	
	/// <summary>
	/// Count of completed levels as read from PreviewLabs.PlayerPrefs; used only by the checks in
	/// Start.
	/// </summary>
	private int levels;
	
	// Use this for initialization
	void Start () {
		levels = PreviewLabs.PlayerPrefs.GetInt("level");
		// The checks are independent and cumulative: every threshold at or below levels fires, so
		// a value of 0 or less destroys nothing and any value above 80 behaves like 80.
		if(levels >= 1){
			// Entry i of objects is removed once levels reaches i + 1; the array must be at least
			// min(levels, 20) long, otherwise an index past its end throws and the rest of Start
			// is skipped.
			Destroy(objects[0]);
		}
		if(levels >= 2){
			Destroy(objects[1]);
		}
		if(levels >= 3){
			Destroy(objects[2]);
		}
		if(levels >= 4){
			Destroy(objects[3]);
		}
		if(levels >= 5){
			Destroy(objects[4]);
		}
		if(levels >= 6){
			Destroy(objects[5]);
		}
		if(levels >= 7){
			Destroy(objects[6]);
		}
		if(levels >= 8){
			Destroy(objects[7]);
		}
		if(levels >= 9){
			Destroy(objects[8]);
		}
		if(levels >= 10){
			Destroy(objects[9]);
		}
		if(levels >= 11){
			Destroy(objects[10]);
		}
		if(levels >= 12){
			Destroy(objects[11]);
		}
		if(levels >= 13){
			Destroy(objects[12]);
		}
		if(levels >= 14){
			Destroy(objects[13]);
		}
		if(levels >= 15){
			Destroy(objects[14]);
		}
		if(levels >= 16){
			Destroy(objects[15]);
		}
		if(levels >= 17){
			Destroy(objects[16]);
		}
		if(levels >= 18){
			Destroy(objects[17]);
		}
		if(levels >= 19){
			Destroy(objects[18]);
		}
		if(levels >= 20){
			Destroy(objects[19]);
		}
		if(levels >= 21){
			// summerObjects covers thresholds 21 to 40, so entry i goes when levels reaches i +
			// 21; with levels at 25, entries 0 to 4 are destroyed.
			Destroy(summerObjects[0]);
		}
		if(levels >= 22){
			Destroy(summerObjects[1]);
		}
		if(levels >= 23){
			Destroy(summerObjects[2]);
		}
		if(levels >= 24){
			Destroy(summerObjects[3]);
		}
		if(levels >= 25){
			Destroy(summerObjects[4]);
		}
		if(levels >= 26){
			Destroy(summerObjects[5]);
		}
		if(levels >= 27){
			Destroy(summerObjects[6]);
		}
		if(levels >= 28){
			Destroy(summerObjects[7]);
		}
		if(levels >= 29){
			Destroy(summerObjects[8]);
		}
		if(levels >= 30){
			Destroy(summerObjects[9]);
		}
		if(levels >= 31){
			Destroy(summerObjects[10]);
		}
		if(levels >= 32){
			Destroy(summerObjects[11]);
		}
		if(levels >= 33){
			Destroy(summerObjects[12]);
		}
		if(levels >= 34){
			Destroy(summerObjects[13]);
		}
		if(levels >= 35){
			Destroy(summerObjects[14]);
		}
		if(levels >= 36){
			Destroy(summerObjects[15]);
		}
		if(levels >= 37){
			Destroy(summerObjects[16]);
		}
		if(levels >= 38){
			Destroy(summerObjects[17]);
		}
		if(levels >= 39){
			Destroy(summerObjects[18]);
		}
		if(levels >= 40){
			Destroy(summerObjects[19]);
		}
		if(levels >= 41){
			// fallObjects covers thresholds 41 to 60, with entry i removed at i + 41.
			Destroy(fallObjects[0]);
		}
		if(levels >= 42){
			Destroy(fallObjects[1]);
		}
		if(levels >= 43){
			Destroy(fallObjects[2]);
		}
		if(levels >= 44){
			Destroy(fallObjects[3]);
		}
		if(levels >= 45){
			Destroy(fallObjects[4]);
		}
		if(levels >= 46){
			Destroy(fallObjects[5]);
		}
		if(levels >= 47){
			Destroy(fallObjects[6]);
		}
		if(levels >= 48){
			Destroy(fallObjects[7]);
		}
		if(levels >= 49){
			Destroy(fallObjects[8]);
		}
		if(levels >= 50){
			Destroy(fallObjects[9]);
		}
		if(levels >= 51){
			Destroy(fallObjects[10]);
		}
		if(levels >= 52){
			Destroy(fallObjects[11]);
		}
		if(levels >= 53){
			Destroy(fallObjects[12]);
		}
		if(levels >= 54){
			Destroy(fallObjects[13]);
		}
		if(levels >= 55){
			Destroy(fallObjects[14]);
		}
		if(levels >= 56){
			Destroy(fallObjects[15]);
		}
		if(levels >= 57){
			Destroy(fallObjects[16]);
		}
		if(levels >= 58){
			Destroy(fallObjects[17]);
		}
		if(levels >= 59){
			Destroy(fallObjects[18]);
		}
		if(levels >= 60){
			Destroy(fallObjects[19]);
		}
		if(levels >= 61){
			// winterObjects covers thresholds 61 to 80, with entry i removed at i + 61; the three
			// later arrays follow the same length rule as objects.
			Destroy(winterObjects[0]);
		}
		if(levels >= 62){
			Destroy(winterObjects[1]);
		}
		if(levels >= 63){
			Destroy(winterObjects[2]);
		}
		if(levels >= 64){
			Destroy(winterObjects[3]);
		}
		if(levels >= 65){
			Destroy(winterObjects[4]);
		}
		if(levels >= 66){
			Destroy(winterObjects[5]);
		}
		if(levels >= 67){
			Destroy(winterObjects[6]);
		}
		if(levels >= 68){
			Destroy(winterObjects[7]);
		}
		if(levels >= 69){
			Destroy(winterObjects[8]);
		}
		if(levels >= 70){
			Destroy(winterObjects[9]);
		}
		if(levels >= 71){
			Destroy(winterObjects[10]);
		}
		if(levels >= 72){
			Destroy(winterObjects[11]);
		}
		if(levels >= 73){
			Destroy(winterObjects[12]);
		}
		if(levels >= 74){
			Destroy(winterObjects[13]);
		}
		if(levels >= 75){
			Destroy(winterObjects[14]);
		}
		if(levels >= 76){
			Destroy(winterObjects[15]);
		}
		if(levels >= 77){
			Destroy(winterObjects[16]);
		}
		if(levels >= 78){
			Destroy(winterObjects[17]);
		}
		if(levels >= 79){
			Destroy(winterObjects[18]);
		}
		if(levels >= 80){
			Destroy(winterObjects[19]);
		}
	}
}
