/*
 * Keeps up to 24 independent pools of prefab copies so other scripts can reuse inactive
 * GameObjects instead of creating new ones each time. Awake publishes the component through the
 * static current field. Start fills each pool whose prefab slot is assigned with the configured
 * number of deactivated copies. Each GetPooledObjectTypeN hands out the first copy in its list
 * that is not active in the hierarchy; when every copy is in use, the shared willGrow flag decides
 * whether a new copy is instantiated and appended or null is returned. The pool never activates or
 * reclaims objects itself: callers activate what they receive and deactivate it to hand it back.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPoolerScript : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that most recently woke, so with more than one pooler in the
	/// scene the last Awake wins. It stays null until some instance has woken.
	/// </summary>
	public static ObjectPoolerScript current;

	/// <summary>
	/// Prefab to copy for pool N. The numeric suffix ties it to pooledAmountTypeN,
	/// pooledObjectsTypeN and GetPooledObjectTypeN. An unassigned slot makes Start skip that pool
	/// entirely.
	/// </summary>
	public GameObject pooledObjectType1;
	public GameObject pooledObjectType2;
	public GameObject pooledObjectType3;
	public GameObject pooledObjectType4;
	public GameObject pooledObjectType5;
	public GameObject pooledObjectType6;
	public GameObject pooledObjectType7;
	public GameObject pooledObjectType8;
	public GameObject pooledObjectType9;
	public GameObject pooledObjectType10;
	public GameObject pooledObjectType11;
	public GameObject pooledObjectType12;
	public GameObject pooledObjectType13;
	public GameObject pooledObjectType14;
	public GameObject pooledObjectType15;
	public GameObject pooledObjectType16;
	public GameObject pooledObjectType17;
	public GameObject pooledObjectType18;
	public GameObject pooledObjectType19;
	public GameObject pooledObjectType20;
	public GameObject pooledObjectType21;
	public GameObject pooledObjectType22;
	public GameObject pooledObjectType23;
	public GameObject pooledObjectType24;

	/// <summary>
	/// Number of copies created up front in Start for the matching pool; inspector values replace
	/// these defaults. Zero or a negative value makes the creation loop run no times, leaving an
	/// empty list that only fills through growth in the getter.
	/// </summary>
	public int pooledAmountType1 = 20;
	public int pooledAmountType2 = 5;
	public int pooledAmountType3 = 1;
	public int pooledAmountType4 = 10;
	public int pooledAmountType5 = 10;
	public int pooledAmountType6 = 10;
	public int pooledAmountType7 = 10;
	public int pooledAmountType8 = 10;
	public int pooledAmountType9 = 10;
	public int pooledAmountType10 = 10;
	public int pooledAmountType11 = 10;
	public int pooledAmountType12 = 10;
	public int pooledAmountType13 = 10;
	public int pooledAmountType14 = 10;
	public int pooledAmountType15 = 10;
	public int pooledAmountType16 = 10;
	public int pooledAmountType17 = 10;
	public int pooledAmountType18 = 10;
	public int pooledAmountType19 = 10;
	public int pooledAmountType20 = 10;
	public int pooledAmountType21 = 10;
	public int pooledAmountType22 = 10;
	public int pooledAmountType23 = 10;
	public int pooledAmountType24 = 10;

	/// <summary>
	/// One flag shared by all 24 pools. When it is true, a getter that finds no free copy
	/// instantiates another, so pool sizes only ever increase. When it is false, the getter returns
	/// null and callers must handle that.
	/// </summary>
	public bool willGrow = true;

	/// <summary>
	/// Live copies per pool, built in Start and only appended to afterwards. A list stays null when
	/// its prefab slot was empty at Start, and the matching getter then fails on its Count access,
	/// so getters must only be used for assigned slots.
	/// </summary>
	List<GameObject> pooledObjectsType1;
	List<GameObject> pooledObjectsType2;
	List<GameObject> pooledObjectsType3;
	List<GameObject> pooledObjectsType4; 
	List<GameObject> pooledObjectsType5;
	List<GameObject> pooledObjectsType6;
	List<GameObject> pooledObjectsType7;
	List<GameObject> pooledObjectsType8;
	List<GameObject> pooledObjectsType9;
	List<GameObject> pooledObjectsType10;
	List<GameObject> pooledObjectsType11;
	List<GameObject> pooledObjectsType12;
	List<GameObject> pooledObjectsType13;
	List<GameObject> pooledObjectsType14;
	List<GameObject> pooledObjectsType15;
	List<GameObject> pooledObjectsType16;
	List<GameObject> pooledObjectsType17;
	List<GameObject> pooledObjectsType18;
	List<GameObject> pooledObjectsType19;
	List<GameObject> pooledObjectsType20;
	List<GameObject> pooledObjectsType21;
	List<GameObject> pooledObjectsType22;
	List<GameObject> pooledObjectsType23;
	List<GameObject> pooledObjectsType24;

	/// <summary>
	/// Runs before any Start, so other scripts can read current from their own Start. The pools
	/// themselves are not built until this component's Start.
	/// </summary>
	void Awake() {
		current = this;
	}

	// Use this for initialization
	void Start () {
		// Each block repeats the same steps for one slot: create the list, then instantiate the
		// configured number of copies and deactivate them so they count as free. Unity does not
		// order Start calls across scripts by default, so a getter called from another script's
		// Start may find its list not yet built.
		if (pooledObjectType1 != null) {
			pooledObjectsType1 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType1; i ++) {
				GameObject obj = Instantiate(pooledObjectType1);
				// Deactivating marks the copy as free, since the getters treat any copy whose
				// activeInHierarchy is false as available.
				obj.SetActive(false);
				pooledObjectsType1.Add(obj);
			}
		}
		
		// With the default of 5, this pool starts with five inactive copies. A sixth is made only
		// when all five are active at once and willGrow is true.
		if (pooledObjectType2 != null) {
			pooledObjectsType2 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType2; i ++) {
				GameObject obj = Instantiate(pooledObjectType2);
				obj.SetActive(false);
				pooledObjectsType2.Add(obj);
			}
		}

		// The default of 1 gives this pool a single pre-made copy.
		if (pooledObjectType3 != null) {
			pooledObjectsType3 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType3; i ++) {
				GameObject obj = Instantiate(pooledObjectType3);
				obj.SetActive(false);
				pooledObjectsType3.Add(obj);
			}
		}

		if (pooledObjectType4 != null) {
			pooledObjectsType4 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType4; i ++) {
				GameObject obj = Instantiate(pooledObjectType4);
				obj.SetActive(false);
				pooledObjectsType4.Add(obj);
			}
		}

		if (pooledObjectType5 != null) {
			pooledObjectsType5 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType5; i ++) {
				GameObject obj = Instantiate(pooledObjectType5);
				obj.SetActive(false);
				pooledObjectsType5.Add(obj);
			}
		}

		if (pooledObjectType6 != null) {
			pooledObjectsType6 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType6; i ++) {
				GameObject obj = Instantiate(pooledObjectType6);
				obj.SetActive(false);
				pooledObjectsType6.Add(obj);
			}
		}

		if (pooledObjectType7 != null) {
			pooledObjectsType7 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType7; i ++) {
				GameObject obj = Instantiate(pooledObjectType7);
				obj.SetActive(false);
				pooledObjectsType7.Add(obj);
			}
		}

		if (pooledObjectType8 != null) {
			pooledObjectsType8 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType8; i ++) {
				GameObject obj = Instantiate(pooledObjectType8);
				obj.SetActive(false);
				pooledObjectsType8.Add(obj);
			}
		}

		if (pooledObjectType9 != null) {
			pooledObjectsType9 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType9; i ++) {
				GameObject obj = Instantiate(pooledObjectType9);
				obj.SetActive(false);
				pooledObjectsType9.Add(obj);
			}
		}

		if (pooledObjectType10 != null) {
			pooledObjectsType10 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType10; i ++) {
				GameObject obj = Instantiate(pooledObjectType10);
				obj.SetActive(false);
				pooledObjectsType10.Add(obj);
			}
		}

		if (pooledObjectType11 != null) {
			pooledObjectsType11 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType11; i ++) {
				GameObject obj = Instantiate(pooledObjectType11);
				obj.SetActive(false);
				pooledObjectsType11.Add(obj);
			}
		}

		if (pooledObjectType12 != null) {
			pooledObjectsType12 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType12; i ++) {
				GameObject obj = Instantiate(pooledObjectType12);
				obj.SetActive(false);
				pooledObjectsType12.Add(obj);
			}
		}

		if (pooledObjectType13 != null) {
			pooledObjectsType13 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType13; i ++) {
				GameObject obj = Instantiate(pooledObjectType13);
				obj.SetActive(false);
				pooledObjectsType13.Add(obj);
			}
		}

		if (pooledObjectType14 != null) {
			pooledObjectsType14 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType14; i ++) {
				GameObject obj = Instantiate(pooledObjectType14);
				obj.SetActive(false);
				pooledObjectsType14.Add(obj);
			}
		}

		if (pooledObjectType15 != null) {
			pooledObjectsType15 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType15; i ++) {
				GameObject obj = Instantiate(pooledObjectType15);
				obj.SetActive(false);
				pooledObjectsType15.Add(obj);
			}
		}

		if (pooledObjectType16 != null) {
			pooledObjectsType16 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType16; i ++) {
				GameObject obj = Instantiate(pooledObjectType16);
				obj.SetActive(false);
				pooledObjectsType16.Add(obj);
			}
		}

		if (pooledObjectType17 != null) {
			pooledObjectsType17 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType17; i ++) {
				GameObject obj = Instantiate(pooledObjectType17);
				obj.SetActive(false);
				pooledObjectsType17.Add(obj);
			}
		}

		if (pooledObjectType18 != null) {
			pooledObjectsType18 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType18; i ++) {
				GameObject obj = Instantiate(pooledObjectType18);
				obj.SetActive(false);
				pooledObjectsType18.Add(obj);
			}
		}

		if (pooledObjectType19 != null) {
			pooledObjectsType19 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType19; i ++) {
				GameObject obj = Instantiate(pooledObjectType19);
				obj.SetActive(false);
				pooledObjectsType19.Add(obj);
			}
		}

		if (pooledObjectType20 != null) {
			pooledObjectsType20 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType20; i ++) {
				GameObject obj = Instantiate(pooledObjectType20);
				obj.SetActive(false);
				pooledObjectsType20.Add(obj);
			}
		}

		if (pooledObjectType21 != null) {
			pooledObjectsType21 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType21; i ++) {
				GameObject obj = Instantiate(pooledObjectType21);
				obj.SetActive(false);
				pooledObjectsType21.Add(obj);
			}
		}

		if (pooledObjectType22 != null) {
			pooledObjectsType22 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType22; i ++) {
				GameObject obj = Instantiate(pooledObjectType22);
				obj.SetActive(false);
				pooledObjectsType22.Add(obj);
			}
		}

		if (pooledObjectType23 != null) {
			pooledObjectsType23 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType23; i ++) {
				GameObject obj = Instantiate(pooledObjectType23);
				obj.SetActive(false);
				pooledObjectsType23.Add(obj);
			}
		}

		// Last slot. Once this block ends, every assigned pool holds its initial copies, all
		// inactive.
		if (pooledObjectType24 != null) {
			pooledObjectsType24 = new List<GameObject>();
			for (int i = 0; i < pooledAmountType24; i ++) {
				GameObject obj = Instantiate(pooledObjectType24);
				obj.SetActive(false);
				pooledObjectsType24.Add(obj);
			}
		}
	}

	/// <summary>
	/// Returns the lowest-index free copy from pool 1, growing the pool or returning null when none
	/// is free. The object is not activated or marked here, so two calls with no activation in
	/// between return the same object. Callers should activate it before asking again.
	/// </summary>
	public GameObject GetPooledObjectType1() {
		for (int i = 0; i < pooledObjectsType1.Count; i ++) {
			// activeInHierarchy is also false when a copy's parent is inactive. A copy reparented
			// under an inactive object therefore counts as free even if it was activated itself.
			if (!pooledObjectsType1[i].activeInHierarchy) {
				return pooledObjectsType1[i];
			}
		}
		// Example: with the default of 20 and all 20 copies active, the next call creates a 21st
		// copy and the list Count becomes 21. Later scans then cover 21 entries.
		if (willGrow) {
			// Unlike the copies made in Start, this one is not deactivated, so it keeps the active
			// state of the prefab it was cloned from. It is added to the list so later scans can
			// reuse it.
			GameObject obj = Instantiate(pooledObjectType1);
			pooledObjectsType1.Add(obj);
			return obj;
		}
		// Reached only when willGrow is false and every copy in the list is active.
		return null;
	}

	/// <summary>
	/// Same scan-then-grow steps as GetPooledObjectType1, against pool 2. The search is linear, so
	/// its cost rises with how many copies the pool has grown to.
	/// </summary>
	public GameObject GetPooledObjectType2() {
		for (int i = 0; i < pooledObjectsType2.Count; i ++) {
			if (!pooledObjectsType2[i].activeInHierarchy) {
				return pooledObjectsType2[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType2);
			pooledObjectsType2.Add(obj);
			return obj;
		}
		return null;
	}

	/// <summary>
	/// With a single pre-made copy by default, this pool only offers a free copy while that one is
	/// inactive. Otherwise, each call that finds every copy active adds one more copy when willGrow
	/// is true.
	/// </summary>
	public GameObject GetPooledObjectType3() {
		for (int i = 0; i < pooledObjectsType3.Count; i ++) {
			if (!pooledObjectsType3[i].activeInHierarchy) {
				return pooledObjectsType3[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType3);
			pooledObjectsType3.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType4() {
		for (int i = 0; i < pooledObjectsType4.Count; i ++) {
			if (!pooledObjectsType4[i].activeInHierarchy) {
				return pooledObjectsType4[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType4);
			pooledObjectsType4.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType5() {
		for (int i = 0; i < pooledObjectsType5.Count; i ++) {
			if (!pooledObjectsType5[i].activeInHierarchy) {
				return pooledObjectsType5[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType5);
			pooledObjectsType5.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType6() {
		for (int i = 0; i < pooledObjectsType6.Count; i ++) {
			if (!pooledObjectsType6[i].activeInHierarchy) {
				return pooledObjectsType6[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType6);
			pooledObjectsType6.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType7() {
		for (int i = 0; i < pooledObjectsType7.Count; i ++) {
			if (!pooledObjectsType7[i].activeInHierarchy) {
				return pooledObjectsType7[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType7);
			pooledObjectsType7.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType8() {
		for (int i = 0; i < pooledObjectsType8.Count; i ++) {
			if (!pooledObjectsType8[i].activeInHierarchy) {
				return pooledObjectsType8[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType8);
			pooledObjectsType8.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType9() {
		for (int i = 0; i < pooledObjectsType9.Count; i ++) {
			if (!pooledObjectsType9[i].activeInHierarchy) {
				return pooledObjectsType9[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType9);
			pooledObjectsType9.Add(obj);
			return obj;
		}
		return null;
	}

	/// <summary>
	/// Growth clones the prefab field as it stands at call time. Reassigning that field after Start
	/// therefore makes later copies differ from the ones made up front, while the old copies stay
	/// in the same list.
	/// </summary>
	public GameObject GetPooledObjectType10() {
		for (int i = 0; i < pooledObjectsType10.Count; i ++) {
			if (!pooledObjectsType10[i].activeInHierarchy) {
				return pooledObjectsType10[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType10);
			pooledObjectsType10.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType11() {
		for (int i = 0; i < pooledObjectsType11.Count; i ++) {
			if (!pooledObjectsType11[i].activeInHierarchy) {
				return pooledObjectsType11[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType11);
			pooledObjectsType11.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType12() {
		for (int i = 0; i < pooledObjectsType12.Count; i ++) {
			if (!pooledObjectsType12[i].activeInHierarchy) {
				return pooledObjectsType12[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType12);
			pooledObjectsType12.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType13() {
		for (int i = 0; i < pooledObjectsType13.Count; i ++) {
			if (!pooledObjectsType13[i].activeInHierarchy) {
				return pooledObjectsType13[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType13);
			pooledObjectsType13.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType14() {
		for (int i = 0; i < pooledObjectsType14.Count; i ++) {
			if (!pooledObjectsType14[i].activeInHierarchy) {
				return pooledObjectsType14[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType14);
			pooledObjectsType14.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType15() {
		for (int i = 0; i < pooledObjectsType15.Count; i ++) {
			if (!pooledObjectsType15[i].activeInHierarchy) {
				return pooledObjectsType15[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType15);
			pooledObjectsType15.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType16() {
		for (int i = 0; i < pooledObjectsType16.Count; i ++) {
			if (!pooledObjectsType16[i].activeInHierarchy) {
				return pooledObjectsType16[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType16);
			pooledObjectsType16.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType17() {
		for (int i = 0; i < pooledObjectsType17.Count; i ++) {
			if (!pooledObjectsType17[i].activeInHierarchy) {
				return pooledObjectsType17[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType17);
			pooledObjectsType17.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType18() {
		for (int i = 0; i < pooledObjectsType18.Count; i ++) {
			if (!pooledObjectsType18[i].activeInHierarchy) {
				return pooledObjectsType18[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType18);
			pooledObjectsType18.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType19() {
		for (int i = 0; i < pooledObjectsType19.Count; i ++) {
			if (!pooledObjectsType19[i].activeInHierarchy) {
				return pooledObjectsType19[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType19);
			pooledObjectsType19.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType20() {
		for (int i = 0; i < pooledObjectsType20.Count; i ++) {
			if (!pooledObjectsType20[i].activeInHierarchy) {
				return pooledObjectsType20[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType20);
			pooledObjectsType20.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType21() {
		for (int i = 0; i < pooledObjectsType21.Count; i ++) {
			if (!pooledObjectsType21[i].activeInHierarchy) {
				return pooledObjectsType21[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType21);
			pooledObjectsType21.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType22() {
		for (int i = 0; i < pooledObjectsType22.Count; i ++) {
			if (!pooledObjectsType22[i].activeInHierarchy) {
				return pooledObjectsType22[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType22);
			pooledObjectsType22.Add(obj);
			return obj;
		}
		return null;
	}

	public GameObject GetPooledObjectType23() {
		for (int i = 0; i < pooledObjectsType23.Count; i ++) {
			if (!pooledObjectsType23[i].activeInHierarchy) {
				return pooledObjectsType23[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType23);
			pooledObjectsType23.Add(obj);
			return obj;
		}
		return null;
	}

	/// <summary>
	/// Last getter. Like the rest, it only works after Start has built pooledObjectsType24 from an
	/// assigned pooledObjectType24.
	/// </summary>
	public GameObject GetPooledObjectType24() {
		for (int i = 0; i < pooledObjectsType24.Count; i ++) {
			if (!pooledObjectsType24[i].activeInHierarchy) {
				return pooledObjectsType24[i];
			}
		}
		if (willGrow) {
			GameObject obj = Instantiate(pooledObjectType24);
			pooledObjectsType24.Add(obj);
			return obj;
		}
		return null;
	}
}
