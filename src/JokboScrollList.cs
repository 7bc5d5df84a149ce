/*
 * Fills a reusable NGUI scroll grid with 25 hand-rank names and highlights the one that matches a
 * given JOKBO value. JokboItemCellData holds each row's data, and JokboItem draws it when the grid
 * calls UpdateData. JokboScrollList owns the data list, changes the selection flags and asks the
 * grid to refresh every cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class JokboItem : UIReuseScrollViewCell
{
	// ======================================================================
	// UI
	// ======================================================================
	public UISprite m_SSelectBG;
	public UILabel m_LIndex;
	public UILabel m_LJokboName;
	public Animator m_RoundAni;

	public bool isSel = false;

	/// <summary>
	/// Cells are reused, so every call rewrites the text, selection and colours; data of any other
	/// type is ignored and the cell is left as it was.
	/// </summary>
	public override void UpdateData(IReuseCellData CellData)
	{
		JokboItemCellData data = CellData as JokboItemCellData;
		if(data == null)
		{
			return;
		}
		
		// m_Idx is zero-based, but the label counts from 1.
		m_LIndex.text = (data.m_Idx + 1).ToString();
		m_LJokboName.text = data.m_Name;
		
		isSel = data.m_IsSelect;

		if(data.m_IsSelect == true)
		{
			SelectBG();
		}
		else
		{
			EmptyBG();
		}
	}

	/// <summary>
	/// Unselected rows get a fully transparent background, purple text and no round animation.
	/// </summary>
	public void EmptyBG()
	{
		m_SSelectBG.color = new Color(1f, 1f, 1f, 0f);

		m_LIndex.color = new Color(0.5647059f, 0.42745098f, 0.6509804f, 1f);
		m_LJokboName.color = new Color(0.5647059f, 0.42745098f, 0.6509804f, 1f);

		m_RoundAni.gameObject.SetActive(false);
	}

	public void SelectBG()
	{
		// Selected rows activate the round animation and switch the background and both labels to
		// opaque white.
		m_RoundAni.gameObject.SetActive(true);
		m_RoundAni.SetBool("start", true);

		m_SSelectBG.color = new Color(1f, 1f, 1f, 1f);
		m_LIndex.color = new Color(1f, 1f, 1f, 1f);
		m_LJokboName.color = new Color(1f, 1f, 1f, 1f);
	}
}


public class JokboItemCellData : IReuseCellData
{
	public int m_Idx = 0;
	public int m_SearchIndex = 0;
	public string m_Name = "";
	public bool m_IsSelect = false;

	public int Index
	{
		get { return m_Idx; }
		set { m_Idx = value; }
	}

	public string Name
	{
		get { return m_Name; }
		set { m_Name = value; }
	}

	public int SearchIndex
	{
		get { return m_SearchIndex; }
		set { m_SearchIndex = value; }
	}

	public bool IsSelect
	{
		get { return m_IsSelect; }
		set { m_IsSelect = value; }
	}
}

public class JokboScrollList : MonoBehaviour 
{

	public static JokboScrollList Instace;

	public GameObject m_JokboItem;
	public UIReuseGrid grid;
	[HideInInspector] public List<JokboItemCellData> m_JokboDataList = new List<JokboItemCellData>();

	private bool m_Init = true;

	private void Awake()
	{
		Instace = this;
		grid = GetComponentInChildren<UIReuseGrid>();
	}

	void Start () 
	{
		Initialize();
	}

	public void Initialize()
	{
		// m_Init ensures the list is built only once, even if Initialize is called again.
		if(m_Init == false)
		{
			return;
		}
        string[] _name = { "GOLF", "SECOND", "THIRD", "MADE 5", "MADE 6", "MADE 7", "MADE 8", "MADE 9",
                           "MADE 10", "MADE J", "MADE Q", "MADE K", "BASE 3", "BASE 4", "BASE 5", "BASE 6",
                           "BASE 7", "BASE 8", "BASE 9", "BASE 10", "BASE J", "BASE Q", "BASE K", "TWOBASE", "TOP"};

        // m_SearchIndex counts down, so "GOLF" at position 0 gets 24 and "TOP" at position 24 gets
        // 0.
        int searchIndex = _name.Length;

		for(int i = 0, cnt = _name.Length; i < cnt; ++i)
		{
			int test = searchIndex - 1;
			
			JokboItemCellData cellData = new JokboItemCellData();
			cellData.m_Name = _name[i];
			cellData.m_Idx = i;
            cellData.m_SearchIndex = test;
			cellData.m_IsSelect = false;
			
			grid.AddItem(cellData, false);
			m_JokboDataList.Add(cellData);
			
			searchIndex--;
		}

		grid.UpdateAllCellData();

		m_Init = false;
	}

	public void JokboListUpdate(JOKBO aJokbo)
	{
		JokboBGAllClose();

        // Converts a JOKBO value to a list position: value 1 gives 24 ("TOP") and value 25 gives 0
        // ("GOLF"); values outside 1 to 25 fall outside the 25-item list.
        int _jokbo = 24 - ((int)aJokbo - 1);

		grid.SetPostion(_jokbo);
		m_JokboDataList[_jokbo].m_IsSelect = true;

		grid.UpdateAllCellData();
	}

	public void JokboBGAllClose()
	{
		for(int i = 0, cnt = m_JokboDataList.Count; i < cnt; ++i)
		{
			m_JokboDataList[i].m_IsSelect = false;	
		}
		grid.UpdateAllCellData();
	}	
}
