// The painting's grid in words, for the start's show: each row of the current section from the top
// with its clues, then each column's clues (from the bottom up); # painted, x crossed, . empty,
// + a paint mark, / an X mark, a greyed clue in brackets. Then the controller cursor and the
// row/column highlight, where shown.
using System.Collections.Generic;
using UnityEngine;

public static class GridText
{
	public static void Add(List<string> lines)
	{
		GridcelsManager cells = Object.FindObjectOfType<GridcelsManager>();
		NumbercluesManager clues = Object.FindObjectOfType<NumbercluesManager>();
		if (cells == null || cells.gridcelsArray == null || clues.rowNumClues == null) return;
		Vector2 start = cells.GetStartingIndexForCurrentSection();
		for (int y = cells.gridcelsArray.GetLength(1) - 1; y >= 0; y--)
		{
			string row = "";
			for (int x = 0; x < cells.gridcelsArray.GetLength(0); x++)
			{
				Vector2 at = start + new Vector2(x, y);
				int mark = cells.marksArray[(int)at.x, (int)at.y];
				row += mark == 1 ? '+' : mark == -1 ? '/' : ".#x"[(int)cells.GetGridcelState_AllSections(at)];
			}
			lines.Add("row " + y + ": " + row + Clues(clues.rowNumClues, y));
		}
		for (int x = 0; x < cells.gridcelsArray.GetLength(0); x++) lines.Add("col " + x + ":" + Clues(clues.columnNumClues, x));
		if (cells.gridcelCursor.activeInHierarchy) lines.Add("cursor: " + At(cells, cells.gridcelCursor.transform.position));
		if (cells.rowColHighlight_rowSprite.gameObject.activeInHierarchy)
			lines.Add("highlight: row " + At(cells, cells.rowColHighlight_rowSprite.transform.position).y + ", col " + At(cells, cells.rowColHighlight_colSprite.transform.position).x);
	}

	static string Clues(tk2dTextMesh[,] line, int i)
	{
		string s = "";
		for (int j = 0; j < 20 && line[i, j] != null; j++) s += line[i, j].color == Color.gray ? " (" + line[i, j].text + ")" : " " + line[i, j].text;
		return s;
	}

	static Vector2 At(GridcelsManager cells, Vector3 world)
	{
		Vector2 index = new Vector2(-1, -1);
		cells.GetGridcelIndexAtWorldPoint(world, ref index);
		return index;
	}
}
