/*
 * Runs an endless runner along a queue of tile cells: Start fills the queue, and Update reads a
 * swipe or arrow key, advances the runner and places it on the first cell. When a cell is passed,
 * nextCell drops it, checks the obstacle of the cell entered and refills the queue through
 * addCell. Cells are laid end to end along each one's direction, so an L tile turns every later
 * cell. A death, unless isCheat is set, raises the shared changeTiles.isDead flag, which halts
 * Update, and adds coins and best scores to PlayerPrefs. Start needs a changeTiles on the same
 * object and the prefab fields already set.
 */
using UnityEngine;
using System.Collections.Generic;

public class csTempleRun : MonoBehaviour 
{
	public float m_distanceRun;
	public int m_coinsCollected;
	public int m_distanceRunBest;
	public int jumping;
	public int sliding;
	public bool playerAutoRun;
	public bool isCheat;
	public int m_maxCells = 5;
	public float speed = 10f;
	public float cellLength = 10f;

	public GameObject m_ITile, m_ITile_ObstacleJump, m_ITile_ObstacleDuck, m_ITileBrokenHalf, m_ITileBroken, m_LTile;
	public GameObject m_Bridge_ITile, m_Bridge_ITile_ObstacleJump, m_Bridge_ITile_ObstacleDuck, m_Bridge_ITileBrokenHalf, m_Bridge_ITileBroken, m_Bridge_LTile;
	public GameObject m_Bridge2Stone_ITile;
	public GameObject m_Arch, m_Tree, m_Rock1, m_Rock2, m_Rock3, m_Rock4, m_Ruin1, m_Ruin2, m_Column;

	//kind: 0 plain, 1 jump obstacle, 2 duck obstacle, 3 half broken, 4 broken, 5 L (bends the way of its key)
	class Cell
	{
		public GameObject tile;
		public int kind;
		public Vector3 dir;
		public KeyCode bend;
	}

	List<Cell> cells = new List<Cell>();
	changeTiles tiles;
	float along;
	float jumpTime;
	float slideTime;
	bool turned;
	int bridgeLeft;
	Vector2 startTouchPos;

	void Start()
	{
		tiles = GetComponent<changeTiles>();
		jumping = PlayerPrefs.GetInt("jumping");
		sliding = PlayerPrefs.GetInt("sliding");
		// The runner starts halfway into the first cell: with cellLength 10, along is 5, and
		// addCell places that first cell 5 units behind the runner, so the runner stays where it
		// stands.
		along = cellLength / 2;
		while (cells.Count <= m_maxCells) addCell();
	}

	void Update()
	{
		// A paused frame, with deltaTime 0, changes nothing.
		if (tiles.isDead || Time.deltaTime == 0) return;

		KeyCode move = readMove();
		if (move == KeyCode.UpArrow && jumpTime <= 0)
		{
			// An obstacle is checked only when its cell is entered, so a jump must still be
			// running then: pressed at along 5 with speed 10, the next cell comes after 0.5 s and
			// 0.3 s is left; pressed at along 1, it needs 0.9 s and the jump has ended.
			jumpTime = 0.8f;
			jumping++;
			PlayerPrefs.SetInt("jumping", jumping);
		}
		if (move == KeyCode.DownArrow && slideTime <= 0)
		{
			slideTime = 0.8f;
			sliding++;
			PlayerPrefs.SetInt("sliding", sliding);
		}
		// Only on an L cell does a sideways move count, and the last press decides: the wrong way
		// clears a right turn made earlier.
		if ((move == KeyCode.LeftArrow || move == KeyCode.RightArrow) && !playerAutoRun && cells[0].kind == 5) turned = move == cells[0].bend;

		jumpTime -= Time.deltaTime;
		slideTime -= Time.deltaTime;
		m_distanceRun += speed * Time.deltaTime;
		along += speed * Time.deltaTime;
		if (along >= cellLength)
		{
			along -= cellLength;
			nextCell();
		}
		transform.position = cells[0].tile.transform.position + cells[0].dir * along;
	}

	KeyCode readMove()
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began) startTouchPos = touch.position;
			if (touch.phase == TouchPhase.Moved)
			{
				if (touch.position.y > startTouchPos.y + 100) return KeyCode.UpArrow;
				if (touch.position.y < startTouchPos.y - 100) return KeyCode.DownArrow;
				if (touch.position.x < startTouchPos.x - 100) return KeyCode.LeftArrow;
				if (touch.position.x > startTouchPos.x + 100) return KeyCode.RightArrow;
			}
		}
		// A swipe wins over a key in the same frame.
		foreach (KeyCode key in new[] { KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow })
		{
			if (Input.GetKeyDown(key)) return key;
		}
		return KeyCode.None;
	}

	//the runner leaves its cell for the next one and meets what stands there
	void nextCell()
	{
		// Leaving an L cell without the matching turn is fatal.
		if (cells[0].kind == 5 && !turned && !playerAutoRun) die();
		Destroy(cells[0].tile);
		cells.RemoveAt(0);
		turned = false;
		int kind = cells[0].kind;
		// Kinds 1, 3 and 4 need a jump and kind 2 a slide; && binds tighter than ||.
		if ((kind == 1 || kind == 3 || kind == 4) && jumpTime <= 0 || kind == 2 && slideTime <= 0) die();
		while (cells.Count <= m_maxCells) addCell();
	}

	void addCell()
	{
		Cell last = cells.Count > 0 ? cells[cells.Count - 1] : null;
		Cell cell = new Cell();
		// One cell in 20 starts a bridge of 3 to 6 cells, the int Range excluding its maximum; the
		// last of them, bridgeLeft 1, is the closing piece.
		if (bridgeLeft == 0 && Random.Range(0, 20) == 0) bridgeLeft = Random.Range(3, 7);
		bool closing = bridgeLeft == 1;
		// Obstacles come only with hurdle on and after a plain cell, so never two in a row, never
		// on the first cell and never on a bridge's closing piece.
		cell.kind = !closing && tiles.hurdle && last != null && last.kind == 0 ? Random.Range(0, 6) : 0;

		GameObject[] set = bridgeLeft > 0
			? new[] { m_Bridge_ITile, m_Bridge_ITile_ObstacleJump, m_Bridge_ITile_ObstacleDuck, m_Bridge_ITileBrokenHalf, m_Bridge_ITileBroken, m_Bridge_LTile }
			: new[] { m_ITile, m_ITile_ObstacleJump, m_ITile_ObstacleDuck, m_ITileBrokenHalf, m_ITileBroken, m_LTile };
		GameObject prefab = closing ? m_Bridge2Stone_ITile : set[cell.kind];
		if (bridgeLeft > 0) bridgeLeft--;

		Vector3 pos = last == null ? transform.position - new Vector3(0, 0, along) : last.tile.transform.position + last.dir * cellLength;
		cell.dir = last == null ? new Vector3(0, 0, 1) : last.dir;
		if (cell.kind == 5)
		{
			cell.bend = Random.Range(0, 2) == 0 ? KeyCode.LeftArrow : KeyCode.RightArrow;
			// A quarter turn: from (0,0,1), left gives (-1,0,0) and right (1,0,0). The L cell sits
			// along the old direction and hands the new one to the cells after it.
			cell.dir = cell.bend == KeyCode.LeftArrow ? new Vector3(-cell.dir.z, 0, cell.dir.x) : new Vector3(cell.dir.z, 0, -cell.dir.x);
		}
		cell.tile = (GameObject)Instantiate(prefab);
		cell.tile.transform.position = pos;
		cell.tile.SetActive(true);

		// One plain cell in three gets scenery 6 units to the right of the way, (6,0,0) when
		// heading along (0,0,1).
		if (cell.kind == 0 && Random.Range(0, 3) == 0)
		{
			GameObject[] scenery = { m_Arch, m_Tree, m_Rock1, m_Rock2, m_Rock3, m_Rock4, m_Ruin1, m_Ruin2, m_Column };
			GameObject side = (GameObject)Instantiate(scenery[Random.Range(0, scenery.Length)]);
			side.transform.parent = cell.tile.transform;
			side.transform.position = pos + new Vector3(cell.dir.z, 0, -cell.dir.x) * 6;
			side.SetActive(true);
		}
		cells.Add(cell);
	}

	void die()
	{
		if (isCheat) return;
		tiles.isDead = true;
		// Holds this run's distance; hScore keeps three times the best distance.
		m_distanceRunBest = (int)m_distanceRun;
		PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + m_coinsCollected);
		PlayerPrefs.SetInt("bestDistance", Mathf.Max(PlayerPrefs.GetInt("bestDistance"), m_distanceRunBest));
		PlayerPrefs.SetInt("hScore", Mathf.Max(PlayerPrefs.GetInt("hScore"), (int)(m_distanceRun * 3)));
	}

	public void DestroyAllCells()
	{
		foreach (Cell cell in cells) Destroy(cell.tile);
		cells.Clear();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "coin")
		{
			m_coinsCollected++;
			// Hiding the gem keeps it from being counted twice.
			other.gameObject.SetActive(false);
		}
	}
}
