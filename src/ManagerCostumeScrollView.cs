/*
 * SetCells pairs each ManagerCostume value with the cell at the same index and adds cells only
 * while the list is shorter than the enum, so later calls reuse, show and refill the existing
 * cells.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The costume tab's list: one ManagerCostumeCell per costume, made from the cell prefab once.
/// </summary>
public class ManagerCostumeScrollView : MonoBehaviour
{
	public ManagerCostumeCell Cell;
	public List<ManagerCostumeCell> cells = new List<ManagerCostumeCell>();
	public Transform ScrollViewPanel;

	public static ManagerCostumeScrollView current;

	void Awake()
	{
		current = this;
	}

	public void SetCells()
	{
		System.Array costumes = System.Enum.GetValues(typeof(ManagerCostumeData.ManagerCostume));

		for (int i = 0; i < costumes.Length; i++)
		{
			if (cells.Count <= i)
			{
				ManagerCostumeCell cell = Instantiate(Cell) as ManagerCostumeCell;
				cell.transform.SetParent(ScrollViewPanel);
				// SetParent keeps world scale by default, so under a scaled panel the cell's local
				// scale would drift from one without this reset.
				cell.transform.localScale = Vector3.one;
				cells.Add(cell);
			}
			cells[i].gameObject.SetActive(true);
			cells[i].SetCell((ManagerCostumeData.ManagerCostume)costumes.GetValue(i), false);
		}
	}
}
