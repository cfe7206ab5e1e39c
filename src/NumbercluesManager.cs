/*
 * Turns the current painting section into nonogram clues and manages how they look on screen.
 * CreateMyStuff finds the managers, counts each column's and row's runs of non-white bitmap pixels
 * into tk2dTextMesh labels, then lays them out on striped backing sprites above and to the left of
 * the grid; layout reads the label arrays, so this order is required. Labels are children of their
 * backs, so methods that move or resize backs end by restoring each label's stored world position.
 * Other methods grey labels the player's cell states satisfy, hit-test presses on backs to select
 * one line, and adjust scale, opacity and zoom placement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NumbercluesManager : MonoBehaviour
{
    /// <summary>
    /// Prefabs for the column back, row back, column label and row label. Each created object is an
    /// instance of one of these. The column label prefab is also where the original transform and
    /// tk2d scales are read from.
    /// </summary>
    public tk2dSprite numberclueBackColPrefab;
    public tk2dSprite numberclueBackRowPrefab;
    public tk2dTextMesh numberclueColPrefab;
    public tk2dTextMesh numberclueRowPrefab;

    /// <summary>
    /// Indexed [column, k], where k is the k-th run of non-white pixels in that column counted from
    /// row index 0. Slots are filled contiguously from k = 0 and followed by nulls, which is how
    /// every counting loop finds the end. The second dimension fixes the cap at 20 clues per line.
    /// </summary>
    public tk2dTextMesh[,] columnNumClues;
    /// <summary>
    /// Indexed [row, k], where k is the k-th run counted from column index 0. After right
    /// alignment, k = 0 is the label farthest left of the grid and the last k sits next to the
    /// grid.
    /// </summary>
    public tk2dTextMesh[,] rowNumClues;

    /// <summary>
    /// One back per column or row index of the section. These arrays are used for nearest-back hit
    /// testing and GetNumbercluebackPos; the tag-based loops elsewhere find backs by tag instead.
    /// </summary>
    public GameObject[] columnNumberclueBacks;
    public GameObject[] rowNumberclueBacks;

    /// <summary>
    /// numberclueBackRowLL holds row 0's back and numberclueBackRowUR holds the last column's back.
    /// Their rendered edges are read after every resize to set the two edge fields below.
    /// </summary>
    public tk2dSprite numberclueBackRowLL;
    public tk2dSprite numberclueBackRowUR;
    /// <summary>
    /// Outer edges of the resized backs. leftEdgeOfnumbercluebackRows bounds the row hit test in
    /// SetPlayerTouchingANumberclueBack.
    /// </summary>
    public float topEdgeOfnumbercluebackCols;
    public float leftEdgeOfnumbercluebackRows;
    public List<Vector2> completedSections;

    /// <summary>
    /// Extents found during layout. leftmostNumberclueX is the next free x slot left of a row's
    /// labels, and topmostNumberclueY is the top of the highest column label. Both start at 0 and
    /// fall back to one gridcel beyond the grid corner if layout never moves them.
    /// </summary>
    public float leftmostNumberclueX;
    public float topmostNumberclueY;

    /// <summary>
    /// The selected row or column index, with -1 meaning none. These are floats, so they compare
    /// with int indices through implicit conversion. A committed release sets one of them and
    /// resets the other to -1.
    /// </summary>
    public float touchedNumberclueBackRow = -1;
    public float touchedNumberclueBackCol = -1;
    /// <summary>
    /// Set by a press (touchUpOrDown == 1) on a back. A release (== 2) commits a selection only
    /// while this is true.
    /// </summary>
    public bool touchNumberclueBackStage1Done;

    private GameplayManager gameplayManager;
    private GridcelsManager gridcelsManager;
    private PaintingManager paintingManager;

    /// <summary>
    /// World-unit gap added between stacked column labels.
    /// </summary>
    private float colNumclueSpacing = 0.1f;
    /// <summary>
    /// Captured from the column label prefab in CreateMyStuff and used by the reset methods.
    /// numberclueTk2dScaleOriginal is only the x component and is applied to all three axes.
    /// </summary>
    private float numberclueTk2dScaleOriginal;
    private Vector3 numberclueOrigScale = new Vector3();

    /// <summary>
    /// Every column back is placed at the same row's y, and every row back at column 0's x. So one
    /// stored value, overwritten on each loop pass, serves all backs when
    /// ExtendOrResetTheNumberclueBacks re-anchors them.
    /// </summary>
    private float numberclueBackColYOriginal;
    private float numberclueBackRowXOriginal;

    public float tempFloat;

    /// <summary>
    /// Rendered edges of the outermost labels, read after ForceBuild.
    /// RepositionNumbercluesAndNumberclueBacksForZoom uses both edges, and the column hit test uses
    /// the top edge.
    /// </summary>
    private float leftEdgeOfLeftmostNumberclue;
    private float topEdgeOfTopmostNumberclue;

    /// <summary>
    /// Drops references to the managers and prefabs. Instantiated labels and backs are not
    /// destroyed here.
    /// </summary>
    private void OnDestroy()
    {
            gameplayManager = null;
            paintingManager = null;
            gridcelsManager = null;
            
            numberclueBackColPrefab = null;
            numberclueBackRowPrefab = null;
            numberclueColPrefab = null;
            numberclueRowPrefab = null;
    }

    /// <summary>
    /// Entry point for building a section's clues. Managers must be found before
    /// CreateTheNumberclues reads paintingManager, and the label arrays must be filled before
    /// layout walks them.
    /// </summary>
    public void CreateMyStuff()
    {
        // Requires scene objects with exactly these names. GameObject.Find returns null for a
        // missing one, and the chained GetComponent call then throws.
        gameplayManager = GameObject.Find("GameplayManager").GetComponent<GameplayManager>();
        gridcelsManager = GameObject.Find("GridcelsManager").GetComponent<GridcelsManager>();
        paintingManager = GameObject.Find("PaintingManager").GetComponent<PaintingManager>();

        CreateTheNumberclues();
        CreateNumberclueBacksAndPositionNumberclues();

        this.completedSections = new List<Vector2>();

        // Both scales are read from the prefab rather than an instance. Later resets therefore
        // restore the prefab's authored scale even after instances have been rescaled.
        numberclueOrigScale = numberclueColPrefab.transform.localScale;

        numberclueTk2dScaleOriginal = numberclueColPrefab.scale.x;

        // Layout above already reaches this call through ExtendOrResetTheNumberclueBacks, so the
        // highlight sprites are sized twice on creation.
        gridcelsManager.SetScalesOfNumberclueBackHighlightSprites();
    }

    /// <summary>
    /// Scans the section's pixels column by column, then row by row, turning each maximal run of
    /// non-white pixels into one label that shows the run length. Bitmap pixel (startingIndex.x +
    /// col, startingIndex.y + row) maps to section cell (col, row). Example: a column reading
    /// black, black, white, black gives clue 2 at k = 0 and clue 1 at k = 1.
    /// </summary>
    public void CreateTheNumberclues()
    {
        columnNumClues = new tk2dTextMesh[paintingManager.sectionSizeWidth, 20];
        rowNumClues = new tk2dTextMesh[paintingManager.sectionSizeHeight, 20];

        Vector2 startingIndex = gridcelsManager.GetStartingIndexForCurrentSection();
        //----------Columns
        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++)
        {
            int numberclueIndex = 0;
            int runningTotal = 0;
            for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight; rowIndex++)
            {
                int startingColIndex = (int)startingIndex.x + colIndex;
                int startingRowIndex = (int)startingIndex.y + rowIndex;

                Color col = paintingManager.paintingBitmap.GetPixel(startingColIndex, startingRowIndex);
                bool makeNumberclue = false;
                
                // The colour comparison is exact, so any pixel not exactly Color.white, including
                // near-white, extends the run.
                if(col != Color.white)
                {
                    runningTotal += 1;
                    // A run touching the last row has no white pixel after it, so it is closed
                    // here. Otherwise the next white pixel closes it.
                    if(rowIndex == paintingManager.sectionSizeHeight-1)
                        makeNumberclue = true;
                }
                else
                {
                    // White after a run closes it, while white with no pending run does nothing,
                    // so consecutive whites never make a zero clue. An all-white column leaves
                    // every slot null and gets no label.
                    if(runningTotal > 0)
                    {
                        makeNumberclue = true;
                    }
                }
                
                if(makeNumberclue)
                {
                    if(numberclueIndex > 20) //20 will need to increase if the painting gets larger
                    {
                        throw new Exception();
                    }

                    // 'c' selects the column prefab. The label's position and parent are set later
                    // during layout.
                    columnNumClues[colIndex, numberclueIndex] = CreateANumberclue('c', 0, runningTotal);
                    
                    runningTotal = 0;
                    numberclueIndex += 1;
                }
            }
        }
        
        //----------Rows
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++)
        {
            // Mirror of the column pass with the axes swapped, so rowNumClues[row, 0] is the run
            // nearest column index 0.
            int numberclueIndex = 0;
            int runningTotal = 0;
            for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth; colIndex++)
            {
                int startingColIndex = (int)startingIndex.x + colIndex;
                int startingRowIndex = (int)startingIndex.y + rowIndex;
                Color col = paintingManager.paintingBitmap.GetPixel(startingColIndex, startingRowIndex);
                bool makeNumberclue = false;
                
                if(col != Color.white)
                {
                    runningTotal += 1;
                    if(colIndex == paintingManager.sectionSizeWidth-1)
                        makeNumberclue = true;
                }
                else
                {
                    if(runningTotal > 0)
                    {
                        makeNumberclue = true;
                    }
                }
                
                if(makeNumberclue)
                {
                    if(numberclueIndex > 20) //20 will need to increase if the painting gets larger
                    {
                        throw new Exception();
                    }

                    rowNumClues[rowIndex, numberclueIndex] = CreateANumberclue('r', 0, runningTotal);
                    
                    runningTotal = 0;
                    numberclueIndex += 1;
                }
            }
        }
    }

    //    |----|---|
    //  |....|   |
    //  |....|   |
    //  |....|   |
    //  |....|   |
    //  |----|---|
    //  |    |   |
    //    A    B
    //B is the space I need to cover with numberclueBackCol - which is row 0 (gridcels are 0,0 to X,X remember)
    //the numberclues always extend to the boundary of A
    public void CreateNumberclueBacksAndPositionNumberclues()
    {
        // Creates one back per column and row, parents each line's labels to its back and
        // positions them: column labels stack upward from the back, and row labels are
        // right-aligned leftward. The extent trackers are reset first because 0 doubles as "not
        // yet set" and is checked after both loops.
        topmostNumberclueY = 0;
        leftmostNumberclueX = 0;

        columnNumberclueBacks = new GameObject[paintingManager.sectionSizeWidth];
        rowNumberclueBacks = new GameObject[paintingManager.sectionSizeHeight];

        GameObject gridcel = gridcelsManager.GetGridcel(new Vector2(0,0)).gameObject;

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++)
        {
            //-------------------columns
            tk2dSprite numberclueBackCol = CreateANumberclueBack('c', colIndex);
            
            // Each column back starts at gridcel (col, height-1) and then moves up half a cell, so
            // its position lies on that cell's outer edge.
            gridcel = gridcelsManager.GetGridcel(new Vector2(colIndex, paintingManager.sectionSizeHeight-1)).gameObject; //always outermost, which is length
                        
            numberclueBackCol.transform.position = new Vector3(gridcel.transform.position.x, gridcel.transform.position.y, -0.25f); //z for culling
            numberclueBackCol.transform.Translate(new Vector3(0, gridcelsManager.gridcelSizeWorldUnits * 0.5f,0)); //add top
            // CreateANumberclueBack widens the first and last backs by only half a gap. This
            // quarter-gap nudge toward the interior places that extra width on the side facing the
            // neighbouring back. Example: with gap 0.2 the edge backs move 0.05.
            if(colIndex == 0)
            {
                numberclueBackCol.transform.Translate((gridcelsManager.gridcelSpacing*0.25f),0,0); //add small bit to left hand side to cover the gap under the row labels
            }
            else if(colIndex == paintingManager.sectionSizeWidth-1)
            {
                numberclueBackCol.transform.Translate((-gridcelsManager.gridcelSpacing*0.25f),0,0); //add small bit to left hand side to cover the gap under the row labels
            }

            // World position was set before parenting, and assigning transform.parent keeps world
            // position, so the back stays where it was placed.
            numberclueBackCol.transform.parent = this.gameObject.transform;
            columnNumberclueBacks[colIndex] = numberclueBackCol.gameObject;
            numberclueBackColYOriginal = numberclueBackCol.transform.position.y;

            int numberIndex = 0;
            
            float lastYPos = 0;

            // shuntRight offsets the first label's y above the back, and shuntDown offsets every
            // label's x from the column's cell centre.
            float shuntRight = 6;
            float shuntDown = -1.1f;
            
            float currentXPos = gridcelsManager.GetGridcel(new Vector2(colIndex, 0)).transform.position.x; //they all have the same x so we can just pick the easiest one
            // Walks the column's labels from k = 0 until the first null or 20 entries, stacking
            // each above the previous one. Example: back y 10, label heights 2: label 0 at y 16
            // with lastYPos 18, then label 1 at 18.1 with lastYPos 20.1.
            while(columnNumClues[colIndex, numberIndex] != null)
            {
                tk2dTextMesh createdNumberclue = columnNumClues[colIndex, numberIndex];
                createdNumberclue.transform.parent = numberclueBackCol.transform;

                // Bounds are read before the move. Only their size is used, and moving the label
                // does not change that.
                Bounds bounds = createdNumberclue.renderer.bounds;
                
                if(numberIndex == 0)
                {
                    // z is 0.05 less than the back's z, so the label sits on its own layer in
                    // front of or behind the back consistently for every label.
                    createdNumberclue.transform.position = new Vector3(currentXPos + shuntDown, numberclueBackCol.transform.position.y + shuntRight, numberclueBackCol.transform.position.z - 0.05f);
                }
                else
                {
                    createdNumberclue.transform.position = new Vector3(currentXPos + shuntDown, lastYPos, numberclueBackCol.transform.position.z - 0.05f); //good
                    createdNumberclue.transform.Translate(new Vector3(0, colNumclueSpacing, 0));
                }
                
                // The world position that RestoreNumbercluesToTheirOriginalPositions returns the
                // label to after its parent back is moved or rescaled.
                createdNumberclue.originalPos = createdNumberclue.transform.position;

                lastYPos = createdNumberclue.transform.position.y + bounds.size.y;

                // ForceBuild runs only on a new maximum, so that one mesh is rebuilt before its
                // bounds give the exact top edge used by zoom repositioning and the column hit
                // test.
                if(lastYPos > this.topmostNumberclueY)
                {
                    this.topmostNumberclueY = lastYPos;
                    
                    createdNumberclue.ForceBuild();
                    topEdgeOfTopmostNumberclue = createdNumberclue.renderer.bounds.max.y;
                }
                    
                    
                numberIndex++;
                if(numberIndex >= 20)
                    break;
            }

            // The last column's back is kept for reading topEdgeOfnumbercluebackCols after
            // resizing.
            if(colIndex == paintingManager.sectionSizeWidth-1)
                numberclueBackRowUR = numberclueBackCol;
        }

        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++)
        {
            //-------------------rows
            tk2dSprite numberclueBackRow = CreateANumberclueBack('r', rowIndex);
            
            // Each row back starts at gridcel (0, row) and then moves left half a cell, onto that
            // cell's outer edge.
            gridcel = gridcelsManager.GetGridcel(new Vector2(0, rowIndex)).gameObject; //always outermost, which is length
            
            numberclueBackRow.transform.position = new Vector3(gridcel.transform.position.x, gridcel.transform.position.y, -0.25f); //z for culling
            numberclueBackRow.transform.Translate(new Vector3(-gridcelsManager.gridcelSizeWorldUnits * 0.5f, 0,0)); //add to left
            if(rowIndex == 0)
            {
                numberclueBackRow.transform.Translate(0, (gridcelsManager.gridcelSpacing*0.25f),0); //add small bit to left hand side to cover the gap under the row labels
            }
            else if(rowIndex == paintingManager.sectionSizeHeight-1)
            {
                numberclueBackRow.transform.Translate(0, (-gridcelsManager.gridcelSpacing*0.25f),0); //add small bit to left hand side to cover the gap under the row labels
            }
            
            numberclueBackRow.transform.parent = this.gameObject.transform;
            rowNumberclueBacks[rowIndex] = numberclueBackRow.gameObject;
            numberclueBackRowXOriginal = numberclueBackRow.transform.position.x;

            int numberIndex = 0;
            // Counts the row's labels to find the last index. A row with no labels leaves
            // numberIndex at -1, so the placement loop below does not run.
            for(;rowNumClues[rowIndex, numberIndex]!=null;)
            {
                numberIndex += 1;
            }
            numberIndex -= 1;

            // Placement runs from the last label, the run with the highest column index, back to
            // label 0. The run nearest the grid's side is placed first, beside the grid, and
            // earlier runs extend leftward.
            int backwardsNumberIndex = numberIndex;


            //right align them
            int rightAlignmentNumberIndex = 0;
            float lastXPos = 0;
            // shuntLeft moves the first slot 3 units right of the back's x; shuntUp is a per-label
            // vertical offset computed below.
            float shuntLeft = 3;
            float shuntUp = 0;
            
            for(;backwardsNumberIndex >= 0;)
            {
                if(rowNumClues[rowIndex, backwardsNumberIndex] != null)
                {
                    tk2dTextMesh createdNumberclue = rowNumClues[rowIndex, backwardsNumberIndex];
                    createdNumberclue.transform.parent = numberclueBackRow.transform;
                    
                    Bounds bounds = createdNumberclue.renderer.bounds;

                    // The vertical nudge is proportional to the label's height times its tk2d x
                    // scale. Example: height 5 and scale 1 give shuntUp = -1.
                    shuntUp = -bounds.size.y*createdNumberclue.scale.x*0.2f;
                    
                    // Each label is placed at its slot x and then moved left by half its rendered
                    // width, so a centred label ends with its right side near the slot.
                    if(rightAlignmentNumberIndex == 0)
                    {
                        createdNumberclue.transform.position = new Vector3(numberclueBackRow.transform.position.x + shuntLeft, numberclueBackRow.transform.position.y + shuntUp, numberclueBackRow.transform.position.z - 0.05f);
                        createdNumberclue.transform.Translate(new Vector3(-createdNumberclue.renderer.bounds.size.x*0.5f, 0, 0));
                    }
                    else
                    {
                        createdNumberclue.transform.position = new Vector3(lastXPos, numberclueBackRow.transform.position.y + shuntUp, numberclueBackRow.transform.position.z - 0.05f);
                        createdNumberclue.transform.Translate(new Vector3(-createdNumberclue.renderer.bounds.size.x*0.5f, 0, 0));

                    }
                    
                    // The next slot x depends on the text length: 4 units left for one digit, 11
                    // for two digits starting with 2, 3 or 4, and 9 for other two-digit values.
                    // Example: label "12" whose x is 20 after the half-width shift gives lastXPos
                    // 11.
                    if(createdNumberclue.text.Length == 1) //single digits need to move to the left
                    {
                        lastXPos = createdNumberclue.transform.position.x - 4;
                    }
                    else if(createdNumberclue.text.Length == 2)
                    {
                        if(createdNumberclue.text[0] == '2' || createdNumberclue.text[0] == '3' || createdNumberclue.text[0] == '4') //make them further to the left cos f is wider than a 1
                        {
                            lastXPos = createdNumberclue.transform.position.x - 11;
                        }
                        else
                        {
                            lastXPos = createdNumberclue.transform.position.x - 9;
                        }
                    }
                        
                        
                    // leftmostNumberclueX tracks the next free slot, not the label itself. On a
                    // new minimum the mesh is rebuilt so that leftEdgeOfLeftmostNumberclue is the
                    // label's actual rendered left edge.
                    if(lastXPos < leftmostNumberclueX)
                    {
                        leftmostNumberclueX = lastXPos;
                        createdNumberclue.ForceBuild();
                        leftEdgeOfLeftmostNumberclue = createdNumberclue.renderer.bounds.min.x;
                    }
                        

                        
                    createdNumberclue.originalPos = createdNumberclue.transform.position;
                        
                    rightAlignmentNumberIndex++;
                }
                // Decrements on every pass, including null slots, so the loop always ends after
                // index 0.
                backwardsNumberIndex--; //always run this cos negative indexes
                if(backwardsNumberIndex < 0)
                    break;
            }

            if(rowIndex == 0)
                numberclueBackRowLL = numberclueBackRow;
        }

        // A value of 0 means no column label ended above y 0, or no row slot went left of x 0. The
        // fallback sets the extent one gridcel beyond the grid's upper-left corner. It also fires
        // when a real extent is exactly 0.
        if(topmostNumberclueY == 0)
        {
            topmostNumberclueY = gridcelsManager.upperLeftMostCornerOfGridcels.y + gridcelsManager.gridcelSizeWorldUnits;
        }

        if(leftmostNumberclueX == 0)
        {
            leftmostNumberclueX = gridcelsManager.upperLeftMostCornerOfGridcels.x - gridcelsManager.gridcelSizeWorldUnits;
        }

        // Sizes every back to the extents just found. It needs numberclueBackRowUR and
        // numberclueBackRowLL, which the loops above set.
        ExtendOrResetTheNumberclueBacks();
    }

    /// <summary>
    /// Instantiates a back for column or row xOrY and widens it along the line by the gap-to-cell
    /// ratio, added to the tk2d scale. Interior indices get the full ratio and the first and last
    /// get half. Example: gap 0.2 and cell 2 give ratio 0.1, so interior scale grows by 0.1 and
    /// edge scale by 0.05. Any char other than 'c' means a row.
    /// </summary>
    private tk2dSprite CreateANumberclueBack(char colOrRow, int xOrY)
    {
        tk2dSprite prefab;
        if(colOrRow == 'c')
            prefab = numberclueBackColPrefab;
        else
            prefab = numberclueBackRowPrefab;

        
        GameObject _obj = Instantiate(prefab.gameObject);
        tk2dSprite numberclueBack = _obj.GetComponent<tk2dSprite>();
        
        if(colOrRow == 'c')
        {
            if(xOrY == 0)
                numberclueBack.scale = new Vector3(numberclueBack.scale.x + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*0.5f), numberclueBack.scale.y, numberclueBack.scale.z);
            else if(xOrY == paintingManager.sectionSizeWidth-1)
                numberclueBack.scale = new Vector3(numberclueBack.scale.x + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*0.5f), numberclueBack.scale.y, numberclueBack.scale.z);
            else
                numberclueBack.scale = new Vector3(numberclueBack.scale.x + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*1f), numberclueBack.scale.y, numberclueBack.scale.z);
        }
        else
        {
            if(xOrY == 0)
                numberclueBack.scale = new Vector3(numberclueBack.scale.x,numberclueBack.scale.y + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*0.5f),  numberclueBack.scale.z);
            else if(xOrY == paintingManager.sectionSizeHeight-1)
                numberclueBack.scale = new Vector3(numberclueBack.scale.x,numberclueBack.scale.y + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*0.5f),  numberclueBack.scale.z);
            else
                numberclueBack.scale = new Vector3(numberclueBack.scale.x,numberclueBack.scale.y + ((gridcelsManager.gridcelSpacing/gridcelsManager.gridcelSizeWorldUnits)*1f),  numberclueBack.scale.z);
        }

        // Alternates the two colours by index parity so neighbouring backs are striped. Index 0 of
        // both columns and rows gets the first colour.
        if(xOrY % 2 == 0)
            numberclueBack.color = new Color32(66,117,173,255);
        else
            numberclueBack.color = new Color32(82,146,198,255);
        
        return numberclueBack;
    }
    
    /// <summary>
    /// Instantiates a label from the column or row prefab and sets its text to the value. Position,
    /// parent and colour are left to the caller.
    /// </summary>
    private tk2dTextMesh CreateANumberclue(char colOrRow, int xOrY, int numberClueValue)
    {
        tk2dTextMesh prefab;
        if(colOrRow == 'c')
            prefab = numberclueColPrefab;
        else
            prefab = numberclueRowPrefab;
        
        GameObject _obj = Instantiate(prefab.gameObject);
        tk2dTextMesh newNumberclue = _obj.GetComponent<tk2dTextMesh>();
        newNumberclue.text = numberClueValue.ToString();
        newNumberclue.maxChars = newNumberclue.text.Length; //allocates space for the mesh (so it won't chop the text if it's too long on some of the levels)
        return newNumberclue;
    }

    /// <summary>
    /// Resizes every tagged back. Column backs reach from the grid's outer edge toward
    /// topmostNumberclueY, and row backs reach leftward past leftmostNumberclueX. Each back is
    /// re-anchored at its stored y or x and its originalPos is recorded for zoom repositioning.
    /// Labels are then restored and the highlight sprites resized.
    /// </summary>
    public void ExtendOrResetTheNumberclueBacks()
    {
        GameObject[] numberclueBacksInScene_cols = GameObject.FindGameObjectsWithTag("numberclueBackCol");
        GameObject[] numberclueBacksInScene_rows = GameObject.FindGameObjectsWithTag("numberclueBackRow");
        // Gridcel (0, height-1) supplies both the grid's outer y for column backs and the grid's
        // left x for row backs.
        GameObject gridcel = gridcelsManager.GetGridcel(new Vector2(0,paintingManager.sectionSizeHeight-1)).gameObject;

        for(int colIndex = 0 ; colIndex < numberclueBacksInScene_cols.Length ; colIndex++)
        {
            GameObject numberclueBack = numberclueBacksInScene_cols[colIndex];
            tk2dSprite spr = numberclueBack.GetComponent<tk2dSprite>();
            
            // Distance from the grid's outer edge (this cell's y plus half a cell) to
            // topmostNumberclueY; the extension is that distance minus 1. Example: topmost 40,
            // cell y 9, cell size 2 give an edge of 10, a distance of 30 and an extension of 29.
            float theHighestNumberclue = topmostNumberclueY - (gridcel.transform.position.y + (gridcelsManager.gridcelSizeWorldUnits *0.5f));
            
            float scaleIncreaseRequiredWorldUnits = spr.renderer.bounds.size.y;
            
            float extension = theHighestNumberclue;
            extension -= 1;
            
            // Ratio of the target length to the current rendered height. Multiplying the tk2d y
            // scale by it makes the rendered height equal the extension when height scales
            // linearly. Example: height 5 and extension 29 give 5.8.
            float scaleChange = extension / scaleIncreaseRequiredWorldUnits;
            spr.scale = new Vector3(spr.scale.x, spr.scale.y * scaleChange, spr.scale.z);
            
            //reposition
            spr.transform.position = new Vector3(spr.transform.position.x, numberclueBackColYOriginal, spr.transform.position.z);
            // The back is first set to the shared original y, so repeated calls start from the
            // same point. It then moves by half the extension toward the labels.
            spr.transform.Translate(new Vector3(0,extension * 0.5f,0));
            // Read later by RepositionNumbercluesAndNumberclueBacksForZoom as the back's rest
            // position.
            spr.gameObject.GetComponent<NumberclueBack_ExtraStuff>().originalPos = spr.transform.position;
        }

        for(int rowIndex = 0 ; rowIndex < numberclueBacksInScene_rows.Length ; rowIndex++)
        {
            GameObject numberclueBack = numberclueBacksInScene_rows[rowIndex];
            tk2dSprite spr = numberclueBack.GetComponent<tk2dSprite>();

            // Signed distance from the grid's left edge to the leftmost slot, negative when labels
            // lie to the left. Mathf.Min with -28 enforces at least 28 units, and 7 more are added
            // leftward. Example: leftmost -50 and edge -10 give -40, Min keeps -40, and the
            // extension is -47.
            float theLongestNumberclue = leftmostNumberclueX - (gridcel.transform.position.x - (gridcelsManager.gridcelSizeWorldUnits * 0.5f));
            theLongestNumberclue = Mathf.Min(-28, theLongestNumberclue); //this puts the row numberclue backs into the right place on levels with only 3 columns

            float scaleIncreaseRequiredWorldUnits = spr.renderer.bounds.size.x;
            float extension = theLongestNumberclue;
            extension += -7;
            
            // extension is at most -35 here, so scaleChange is negative, and the translate below
            // moves the back left by half the extension's size.
            float scaleChange = extension / scaleIncreaseRequiredWorldUnits; //the multiplier we need to apply to make the scale fit these numbers
            spr.scale = new Vector3(spr.scale.x * scaleChange, spr.scale.y, spr.scale.z);
            
            //reposition
            spr.transform.position = new Vector3(numberclueBackRowXOriginal, spr.transform.position.y, spr.transform.position.z);
            spr.transform.Translate(new Vector3(extension * 0.5f,0,0));
            spr.gameObject.GetComponent<NumberclueBack_ExtraStuff>().originalPos = spr.transform.position;
        }

        // Read after rescaling so both edges reflect the new bounds.
        topEdgeOfnumbercluebackCols = numberclueBackRowUR.GetComponent<tk2dSprite>().renderer.bounds.max.y;
        leftEdgeOfnumbercluebackRows = numberclueBackRowLL.GetComponent<tk2dSprite>().renderer.bounds.min.x;

        // Labels are children of the backs just moved, so they are returned to their recorded
        // world positions. Without this they would shift with their parents.
        RestoreNumbercluesToTheirOriginalPositions();

        gridcelsManager.SetScalesOfNumberclueBackHighlightSprites();
    }

    /// <summary>
    /// Alternative sizing for row backs only. Length is the more negative of the label extent and
    /// 88% of the distance from the grid's left edge to the easel's left edge, plus 7 units
    /// leftward. Each back is then placed so its right side meets the grid's left edge.
    /// </summary>
    public void ExtendTheRowNumberclueBacksToLeftOfEasel()
    {
        GameObject[] numberclueBacksInScene_rows = GameObject.FindGameObjectsWithTag("numberclueBackRow");
        GameObject gridcel = gridcelsManager.GetGridcel(new Vector2(0,paintingManager.sectionSizeHeight-1)).gameObject;

        for(int rowIndex = 0 ; rowIndex < numberclueBacksInScene_rows.Length ; rowIndex++)
        {
            GameObject numberclueBack = numberclueBacksInScene_rows[rowIndex];
            tk2dSprite spr = numberclueBack.GetComponent<tk2dSprite>();

            // Example: easel left -60 and grid edge -10 give -50, times 0.88 is -44. With a label
            // extent of -30, Min picks -44 and the extension is -51.
            float theEaselsWidth = gameplayManager.easel.GetComponent<tk2dSprite>().renderer.bounds.min.x - (gridcel.transform.position.x - (gridcelsManager.gridcelSizeWorldUnits * 0.5f)) + 0; 
            theEaselsWidth *= 0.88f; //paintings aren't over the easel frame anymore, they are over the ledge on top of the easel frame

            float theLongestNumberclue = leftmostNumberclueX - (gridcel.transform.position.x - (gridcelsManager.gridcelSizeWorldUnits * 0.5f));
            float max = Mathf.Min(theEaselsWidth, theLongestNumberclue);

            float scaleIncreaseRequiredWorldUnits = spr.renderer.bounds.size.x;
            
            float extension = max;
            extension += -7;
            
            float scaleChange = extension / scaleIncreaseRequiredWorldUnits; //the multiplier we need to apply to make the scale fit these numbers
            spr.scale = new Vector3(spr.scale.x * scaleChange, spr.scale.y, spr.scale.z);
            
            //reposition
            spr.transform.position = new Vector3(gridcel.transform.position.x - (gridcelsManager.gridcelSizeWorldUnits * 0.5f), spr.transform.position.y, spr.transform.position.z);
            // Unlike ExtendOrResetTheNumberclueBacks, the anchor here is the grid's left edge, and
            // the shift is half the new rendered width rather than half the extension.
            spr.transform.Translate(new Vector3(-spr.renderer.bounds.size.x*0.5f,0,0));
            spr.gameObject.GetComponent<NumberclueBack_ExtraStuff>().originalPos = spr.transform.position;
        }                    

        // Only the row edge is refreshed; topEdgeOfnumbercluebackCols keeps its earlier value.
        leftEdgeOfnumbercluebackRows = numberclueBackRowLL.GetComponent<tk2dSprite>().renderer.bounds.min.x;

        RestoreNumbercluesToTheirOriginalPositions();

        gridcelsManager.SetScalesOfNumberclueBackHighlightSprites();
    }

    /// <summary>
    /// Finds backs by tag, so columnNumberclueBacks and rowNumberclueBacks still hold references to
    /// the destroyed objects. Destroy takes effect at the end of the frame and also removes
    /// children, which includes the labels parented to these backs.
    /// </summary>
    public void DestroyAllNumberclueBacks()
    {
        GameObject[] numberclueBacksInScene_cols = GameObject.FindGameObjectsWithTag("numberclueBackCol");
        GameObject[] numberclueBacksInScene_rows = GameObject.FindGameObjectsWithTag("numberclueBackRow");

        for(int colIndex = 0 ; colIndex < numberclueBacksInScene_cols.Length ; colIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_cols[colIndex];

            UnityEngine.Object.Destroy(theNumberclueBack);
        }

        for(int rowIndex = 0 ; rowIndex < numberclueBacksInScene_rows.Length ; rowIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_rows[rowIndex];
            
            UnityEngine.Object.Destroy(theNumberclueBack);
        }
    }

    /// <summary>
    /// Destroys every object tagged numberclue. The label arrays keep references to them until
    /// CreateTheNumberclues replaces the arrays.
    /// </summary>
    public void DestroyAllNumberclues()
    {
        GameObject[] numberclue = GameObject.FindGameObjectsWithTag("numberclue");
        foreach(GameObject numl in numberclue)
        {
            UnityEngine.Object.Destroy(numl);
        }
    }

    /// <summary>
    /// Any char other than 'c' selects rows. The index must be within the section's width or
    /// height.
    /// </summary>
    public Vector3 GetNumbercluebackPos(char rowOrCol, int theRowOrCol)
    {
        Vector3 pos = new Vector3();
        
        if(rowOrCol == 'c')
        {
            pos = columnNumberclueBacks[theRowOrCol].transform.position;
        }
        else
        {
            pos = rowNumberclueBacks[theRowOrCol].transform.position;
        }

        return pos;
    }

    /// <summary>
    /// Puts every tagged label back at the world originalPos recorded during layout. Objects tagged
    /// numberclue must carry a tk2dTextMesh.
    /// </summary>
    private void RestoreNumbercluesToTheirOriginalPositions()
    {
        GameObject[] numbercluesInScene = GameObject.FindGameObjectsWithTag("numberclue");

        foreach(GameObject numl in numbercluesInScene)
        {
            tk2dTextMesh tmesh = numl.GetComponent<tk2dTextMesh>();
            numl.transform.position = tmesh.originalPos;
        }
    }

    /// <summary>
    /// Hit-tests the mouse position against the row backs left of the grid and the column backs
    /// above it, and runs a two-step selection. A press (1) on a back sets
    /// touchNumberclueBackStage1Done, and a release (2) while that is set selects the nearest row
    /// or column. Pressing the already selected line clears the selection. Other touchUpOrDown
    /// values change nothing.
    /// </summary>
    public void SetPlayerTouchingANumberclueBack(int touchUpOrDown)
	{
            // With the virtual gamepad enabled, touch selection is skipped entirely.
            if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
            return;
    	
    	//In zoom mode, if the buttons are at the bottom of the screen and we are pressing them we do not want to highlight the gridcels that are behind the row/col buttons
    	bool zoomModeButtonsAtBottomAndActive = false;
    	if(gameplayManager.buttonsAtBottomOfScreenForZoomMode)
    	{
    		zoomModeButtonsAtBottomAndActive = true;
    	}
    	
    	Vector3 worldPosOfTouch = gameplayManager.mainCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)); //convert to world coordinates
    	Vector3 firstTouchWorldPos = gameplayManager.mainCamera.ScreenToWorldPoint(new Vector3(gridcelsManager.firstTouchScreenPos.x, gridcelsManager.firstTouchScreenPos.y, 0)); //convert to world coordinates

    	Vector2 index = new Vector2();
    	// A touch over any gridcel is treated as not touching a back, so the selection is cleared.
    	if(gridcelsManager.GetGridcelIndexAtWorldPoint(worldPosOfTouch, ref index))
    	{
    		zoomModeButtonsAtBottomAndActive = true;
    	}

    	if(zoomModeButtonsAtBottomAndActive)
    	{
    		ResetTouchedNumbercluebackStuff(false);
    		
    		return;
    	}

        // Row region: left of the grid, right of the row backs' outer edge, and within the grid's
        // vertical span.
        if(worldPosOfTouch.x < gridcelsManager.upperLeftMostCornerOfGridcels.x 
        && worldPosOfTouch.x > leftEdgeOfnumbercluebackRows 
        && worldPosOfTouch.y > gridcelsManager.lowerRightMostCornerOfGridcels.y 
        && worldPosOfTouch.y < gridcelsManager.upperLeftMostCornerOfGridcels.y)
        {
            //works out which row we are touching
            float closestDistanceY = 99999;
            int closestRowY = -1;
            // Finds the nearest row back by vertical distance to its position. With at least one
            // row, closestRowY is always set.
            for(int rowIndexY = 0 ; rowIndexY < paintingManager.sectionSizeHeight ; rowIndexY++)
            {
                float rowPosY = rowNumberclueBacks[rowIndexY].transform.position.y;
                
                float differenceBetween = Mathf.Abs(worldPosOfTouch.y - rowPosY);
                
                if(differenceBetween < closestDistanceY)
                {
                    closestDistanceY = differenceBetween;
                    closestRowY = rowIndexY;
                }
            }
            if(closestRowY != -1)
            {
                if(touchUpOrDown == 1)
                {
                    // The float field is compared with the int index, and -1 never equals a valid
                    // index, so a press with no selection always proceeds.
                    if(this.touchedNumberclueBackRow == closestRowY) //if we are re-pressing one we already highlighted, de-highlight it
                    {
                        ResetTouchedNumbercluebackStuff(false);
                        return;
                    }
                    
                    this.touchNumberclueBackStage1Done = true;
                }
                else if(touchUpOrDown == 2 && this.touchNumberclueBackStage1Done)
                {
                    this.touchedNumberclueBackRow = closestRowY;
                    this.touchedNumberclueBackCol = -1;
                }
            }
        }
        else if(worldPosOfTouch.x > gridcelsManager.upperLeftMostCornerOfGridcels.x 
        && worldPosOfTouch.x < gridcelsManager.lowerRightMostCornerOfGridcels.x 
        && worldPosOfTouch.y > gridcelsManager.upperLeftMostCornerOfGridcels.y 
        && worldPosOfTouch.y < topEdgeOfTopmostNumberclue)
        {
            //works out which coloumn we are touching
            float closestDistanceX = 99999;
            // Column region: within the grid's horizontal span, above the grid, and below the top
            // edge of the highest label rather than the back's top edge.
            int closestColX = -1;
            for(int colIndexX = 0 ; colIndexX < paintingManager.sectionSizeWidth ; colIndexX++)
            {
                float colPosX = columnNumberclueBacks[colIndexX].transform.position.x;
                
                float differenceBetween = Mathf.Abs(worldPosOfTouch.x - colPosX);
                
                if(differenceBetween < closestDistanceX)
                {
                    closestDistanceX = differenceBetween;
                    closestColX = colIndexX;
                }
            }

            if(closestColX > -1)
            {
                if(touchUpOrDown == 1)
                {
                    if(this.touchedNumberclueBackCol == closestColX) //if we are re-pressing one we already highlighted, de-highlight it
                    {
                        ResetTouchedNumbercluebackStuff(false);
                        return;
                    }
                    
                    this.touchNumberclueBackStage1Done = true;
                }
                else if(touchUpOrDown == 2 && this.touchNumberclueBackStage1Done)
                {
                    this.touchedNumberclueBackCol = closestColX;
                    this.touchedNumberclueBackRow = -1;
                }
            }
            
        }
    }

    //Required to be public by other stuff, which decides if the gridcel is currently being touched.
    public void ResetTouchedNumbercluebackStuff(bool doUpdateOfHighlight)
    {
            // Clears the selection and the press flag. With the virtual gamepad on, it returns
            // first and leaves those fields unchanged.
            if(ZalvozoSingleton_PersistBetweenScenes<GlobalStuffManager>.Inst.useVirtualGamepad)
            return;

        this.touchedNumberclueBackCol = -1;
        this.touchedNumberclueBackRow = -1;
        
        this.touchNumberclueBackStage1Done = false;

        if(doUpdateOfHighlight)
        {
            // Highlights are refreshed only when doUpdateOfHighlight is true; the touch handler
            // passes false.
            gridcelsManager.UpdateCurRowColHighlight();
        }
    }

    //Gets amount of numberclues in this column
    public int GetNumberOfNumbercluesInThisRowOrCol(char rowOrCol, int theRowOrCol)
    {   
        // Counts consecutive non-null slots from 0, capped at 20. This relies on labels being
        // stored contiguously, as CreateTheNumberclues does. A line with no runs returns 0.
        tk2dTextMesh[,] numClues;
        
        int numberclues = 0;

        if(rowOrCol == 'c')
        {
            numClues = this.columnNumClues;
        }
        else
        {
            numClues = this.rowNumClues;
        }

        for(;numClues[theRowOrCol, numberclues]!=null;)
        {
            numberclues += 1;
            
            if(numberclues >= 20)
                break;
        }

        return numberclues;
    }

    //Gets a specific numberclue
    public tk2dTextMesh GetNumberclueLabel(char rowOrCol, int theRowOrCol, int theIndex)
    {   
        tk2dTextMesh[,] numClues;
        
        if(rowOrCol == 'c')
        {
            numClues = this.columnNumClues;
        }
        else
        {
            numClues = this.rowNumClues;
        }

        // No bounds or null check: an index past the line's count returns null, and an index past
        // 19 throws.
        return numClues[theRowOrCol, theIndex];
    }

    //work out the highest number of numberclues used in a row or col in the entire painting
	public int getTheHighestNumberOfNumbercluesUsedInARowOrCol()
	{
		// Returns 0 when the section has no labels.
		int highestNumberOfNumberclues = 0;

	    for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate horizontal
	    {
	    	int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

	    	if(numberclues_row > highestNumberOfNumberclues)
	    		highestNumberOfNumberclues = numberclues_row;
	    }

	    for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
	    {
	    	int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);
	    	
	    	if(numberclues_row > highestNumberOfNumberclues)
	    		highestNumberOfNumberclues = numberclues_row;
	    }

	    return highestNumberOfNumberclues;
	}

    /// <summary>
    /// Sets the Unity transform localScale. The next two methods change the separate tk2d scale
    /// property instead.
    /// </summary>
    public void SetScaleOfAllNumberclues(Vector3 theScale)
    {
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_row ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = rowNumClues[rowIndex, numberclueIndex];

                if(numberclue)
                    numberclue.transform.localScale = theScale;
            }
        }

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate vertical
        {
            int numberclues_col = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_col ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = columnNumClues[colIndex, numberclueIndex];

                if(numberclue)
                    numberclue.transform.localScale = theScale;
            }
        }
    }

    /// <summary>
    /// Sets the tk2d mesh scale, not the transform, to the prefab's x scale on all three axes.
    /// </summary>
    public void SetTk2dScaleOfAllNumbercluesToOriginalScale()
    {
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_row ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = rowNumClues[rowIndex, numberclueIndex];

                if(numberclue)
                    numberclue.scale = new Vector3(numberclueTk2dScaleOriginal, numberclueTk2dScaleOriginal, numberclueTk2dScaleOriginal);
            }
        }

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate vertical
        {
            int numberclues_col = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_col ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = columnNumClues[colIndex, numberclueIndex];

                if(numberclue)
                    numberclue.scale = new Vector3(numberclueTk2dScaleOriginal, numberclueTk2dScaleOriginal, numberclueTk2dScaleOriginal);
            }
        }
    }

     /// <summary>
     /// Compounds on the current tk2d scale, so calling twice with 2 quadruples it.
     /// SetTk2dScaleOfAllNumbercluesToOriginalScale undoes this.
     /// </summary>
     public void MultiplyTheTk2dScaleAllNumberclues(float theMultiplier)
    {
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_row ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = rowNumClues[rowIndex, numberclueIndex];

                if(numberclue)
                    numberclue.scale = new Vector3(numberclue.scale.x * theMultiplier, numberclue.scale.y * theMultiplier, numberclue.scale.z * theMultiplier);
            }
        }

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate vertical
        {
            int numberclues_col = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_col ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = columnNumClues[colIndex, numberclueIndex];

                if(numberclue)
                    numberclue.scale = new Vector3(numberclue.scale.x * theMultiplier, numberclue.scale.y * theMultiplier, numberclue.scale.z * theMultiplier);
            }
        }
    }
    
    /// <summary>
    /// Restores the transform scale captured from the prefab in CreateMyStuff.
    /// </summary>
    public void ResetAllNumbercluesToOriginalScale()
    {
        SetScaleOfAllNumberclues(numberclueOrigScale);
    }
    
    /// <summary>
    /// Recomputes grey state for every column (paired with row 0) and every row (paired with column
    /// 0). Row 0 and column 0 are recomputed on each pass of the other loop, with the same result
    /// each time.
    /// </summary>
    public void GreyOutAllNecessaryNumbercluesForCurrentSection()
    {        
        //grey out all of the necessary numberclue labels
        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate horizontal
        {
            CheckAndHandleGreyingOutNumberClues(new Vector2(colIndex, 0));
        }
        
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            CheckAndHandleGreyingOutNumberClues(new Vector2(0, rowIndex));
        }
    }
    
    /// <summary>
    /// Recomputes grey state for the column and row through one cell. Both lists are computed
    /// first; then every label in each line is set white and the listed ones grey. The assigned
    /// lists are the shared buffers inside the Get methods, so they stay valid only until the next
    /// call.
    /// </summary>
    public void CheckAndHandleGreyingOutNumberClues(Vector2 gridCelColRow)
    {
        int colIndex = (int)gridCelColRow.x;
        int rowIndex = (int)gridCelColRow.y;
        
        colNumbercluesThatNeedGreyingOut = GetNumbercluesThatNeedGreyingOutInThisCol(colIndex);
        rowNumbercluesThatNeedGreyingOut = GetNumbercluesThatNeedGreyingOutInThisRow(rowIndex);
                
        //paint them white first, so we can fade them in when a new col or row is selected
        for(int numIndex = 0 ; columnNumClues[colIndex, numIndex]!=null ; numIndex++)
        {
            // Setting white first means a label no longer satisfied loses its grey. This loop caps
            // at 20 slots like the count loops.
            tk2dTextMesh text = columnNumClues[colIndex, numIndex];
            text.color = Color.white;
            
            if(numIndex + 1 >= 20)
                break;
        }
        
        foreach(tk2dTextMesh col_numclue in colNumbercluesThatNeedGreyingOut)
        {
            col_numclue.color = Color.gray;
        }
        
        //and the rows
        for(int numIndex = 0 ; rowNumClues[rowIndex, numIndex]!=null ; numIndex++)
        {
            tk2dTextMesh text = rowNumClues[rowIndex, numIndex];
            text.color = Color.white;
            
            if(numIndex + 1 >= 20)
                break;
        }

        foreach(tk2dTextMesh row_numclue in rowNumbercluesThatNeedGreyingOut)
        {
            row_numclue.color = Color.gray;
        }
    }
    
    /// <summary>
    /// Reusable buffers for the greying calculation. Each Get method clears its own at the start
    /// and returns its ToGreyOut list itself, not a copy.
    /// </summary>
    private List<tk2dTextMesh> cols_numbercluesToGreyOut = new List<tk2dTextMesh>();
    private List<tk2dTextMesh> cols_potentialRunsArray = new List<tk2dTextMesh>();
    
    private List<tk2dTextMesh> rows_numbercluesToGreyOut = new List<tk2dTextMesh>();
    private List<tk2dTextMesh> rows_potentialRunsArray = new List<tk2dTextMesh>();

    private List<tk2dTextMesh> colNumbercluesThatNeedGreyingOut = new List<tk2dTextMesh>();
    private List<tk2dTextMesh> rowNumbercluesThatNeedGreyingOut = new List<tk2dTextMesh>();

    /// <summary>
    /// Expected run lengths from the bitmap for the line being checked, at most 20. The column
    /// pattern is in increasing row order. The row pattern is stored reversed, so index 0 is the
    /// run at the highest column index. Only entries up to the run count are rewritten per call.
    /// </summary>
    private int[] levelimageColPattern = new int[20];
    private int[] levelimageRowPattern = new int[20];

    private List<int> cols_exactMatchCheckArray = new List<int>();
    private List<int> rows_exactMatchCheckArray = new List<int>();

    /// <summary>
    /// Decides which of a column's labels the player's cells satisfy. It builds the expected
    /// pattern from the bitmap, then scans the player's cells from each end. Runs of FULL cells,
    /// closed by X or the line end, are matched to the pattern in order, stopping at the first
    /// mismatch or after an EMPTY cell. At most count-1 matched labels are greyed, unless the
    /// player's runs equal the pattern exactly, in which case all are greyed.
    /// </summary>
    private List<tk2dTextMesh> GetNumbercluesThatNeedGreyingOutInThisCol(int theCol)
    {
        cols_numbercluesToGreyOut.Clear();
        cols_potentialRunsArray.Clear();

        // OLDrunTotal_fromTop ends as the number of expected runs. runTotal_fromTop and
        // runTotal_fromBottom count the FULL cells of the run being scanned from each end.
        int runTotal_fromTop = 0;
        int OLDrunTotal_fromTop = 0;
        
        int runTotal_fromBottom = 0;

        int numberOfNumbercluesInThisCol = GetNumberOfNumbercluesInThisRowOrCol('c', theCol); //howmany numberclues do we have?
        int runningNumberclue_fromBottom = numberOfNumbercluesInThisCol - 1;

        // Index of the next expected run in the forward pass. runningNumberclue_fromBottom is its
        // counterpart, counting down from the last label.
        int attemptedCellExtentMatches = 0;

        int chunkCounter_fromTop = 0;
        
        int miniClusterChunkCounter = 0;
        int miniClusterRunCount = 0;


        // Set when the first match from that end is the outermost label. That label is held back
        // and added after both passes instead of joining the candidates in scan order.
        bool findsFirstNumberclueAtTop = false;
        bool findsFirstNumberclueAtBottom = false;
        
        Vector2 startIndexOfSection = gridcelsManager.GetStartingIndexForCurrentSection();

        // Uses the same run rule as CreateTheNumberclues, so the pattern length equals the label
        // count. Example: pixels B B W B give the pattern [2, 1] and OLDrunTotal_fromTop 2.
        for(int i = 0 ; i < paintingManager.sectionSizeHeight ; i++) //iterate vertical - fill the paintingRun array
        {
            int colIndex = (int)(startIndexOfSection.x + theCol);
            int rowIndex = (int)(startIndexOfSection.y + i);
            
            Color col = paintingManager.paintingBitmap.GetPixel(colIndex, rowIndex);
            
            if(col != Color.white)
            {
                chunkCounter_fromTop += 1;
            }

            if(col == Color.white || i == paintingManager.sectionSizeHeight-1)
            {
                if(chunkCounter_fromTop > 0)
                {
                    levelimageColPattern[OLDrunTotal_fromTop] = chunkCounter_fromTop;
                    chunkCounter_fromTop = 0;
                    OLDrunTotal_fromTop += 1;
                }
            }
        }

        bool noMoreMatches = false;
        for(int i = 0 ; i < paintingManager.sectionSizeHeight ; i++) //iterate vertical - check 
        {
            int numberclue = (int)(startIndexOfSection.x + theCol);
            int rowIndex = (int)(startIndexOfSection.y + i);

            bool breakOutOfLoop = false;
            bool doCheckInAnyway = false;
            
            // Cell states are read in absolute painting coordinates; the variable named numberclue
            // holds the column's absolute x.
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(numberclue,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                runTotal_fromTop += 1;
            }
            
            // An EMPTY cell ends the forward scan after this iteration. A pending FULL run is
            // still checked through doCheckInAnyway, but runs beyond the EMPTY cell are never
            // considered.
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
            {
                if(runTotal_fromTop > 0)
                {
                    doCheckInAnyway = true;
                }
                breakOutOfLoop = true;
            }

            // A run closes on an X cell, on the last cell, or on an EMPTY cell after FULL cells. A
            // FULL last cell is added to the run before the run closes.
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || i == paintingManager.sectionSizeHeight-1 || doCheckInAnyway)  //at the end of a run or end of gridcel section
            {
                if(!breakOutOfLoop)
                {
                    // Reaching the last cell with no EMPTY cell, after the outermost label has
                    // matched, and with that cell X or FULL, sets noMoreMatches. That drops the
                    // last candidate once the pass ends.
                    if(i == paintingManager.sectionSizeHeight-1 && findsFirstNumberclueAtTop) //if we get to the bottom of the col and we found the first numberclue at the top?
                    {
                        if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                        {
                            noMoreMatches = true;
                        }
                    }
                }
                
                // Example: pattern [2, 1, 3] and cells F F X F X E. Run 2 closes at the first X
                // and matches index 0, setting the flag. Run 1 closes at the next X and matches
                // index 1, adding label 1. The EMPTY cell then stops the scan.
                if(runTotal_fromTop > 0)
                {
                    // Once every label has been tried, further closed runs are skipped with
                    // continue.
                    if(attemptedCellExtentMatches >= numberOfNumbercluesInThisCol) //if we check more than we have numberclues for reading Htop->Hbot
                        continue;
                    
                    //now decide if it's a numberclue or a dupe run - we play off the levelimage array
                    if(runTotal_fromTop == levelimageColPattern[attemptedCellExtentMatches])
                    {
                        if(!findsFirstNumberclueAtTop && attemptedCellExtentMatches == 0)
                        {
                            //we need to be able to find the 0 numberclue again in CTOP->Cbot but we need to prevent the swapping, which is why CTOP->Cbot uses a while not for
                            findsFirstNumberclueAtTop = true;
                        }
                        else
                        {
                            cols_potentialRunsArray.Add(columnNumClues[theCol,attemptedCellExtentMatches]);
                        }
                    }
                    else
                    {
                        //no point trying to look further down the list, if it doesn't match, it doesn't match
                        break;
                    }
                        
                    runTotal_fromTop = 0;
                    attemptedCellExtentMatches += 1;
                }
            }
            
            if(breakOutOfLoop)
                break;
        }

        //backwards 
        if(noMoreMatches && cols_potentialRunsArray.Count > 0)
        {
            // Drops the most recently added candidate when noMoreMatches was set.
            cols_potentialRunsArray.RemoveAt(cols_potentialRunsArray.Count-1);
        }
        // Reset so that the backward pass sets it on its own terms.
        noMoreMatches = false;

        //so if we had 353 and matched the third one, we had 33, and this would fail because we can't have 33 matching again, though it would match 3
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical - check exceptions
        {
            int colIndex = (int)(startIndexOfSection.x + theCol);
            // Maps the loop index to rows from the far end, so rowIndex 0 reads the section's last
            // row. Example: height 5 and rowIndex 1 read start + 3.
            int actualRowIndex = (int)(startIndexOfSection.y + (paintingManager.sectionSizeHeight-1-rowIndex));
            
            bool breakOutOfLoop = false;
            bool doCheckInAnyway = false;
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,actualRowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                runTotal_fromBottom += 1;
            }
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
            {
                if(runTotal_fromBottom > 0)
                {
                    doCheckInAnyway = true;
                }
                breakOutOfLoop = true;
            }

            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || rowIndex == paintingManager.sectionSizeHeight-1 || doCheckInAnyway)  //at the end of a run or end of gridcel section
            {
                if(!breakOutOfLoop) //this stops it playing off the stuff twice, once at the end
                {
                    if(rowIndex == paintingManager.sectionSizeHeight-1 && findsFirstNumberclueAtBottom) //if we get to the bottom of the col and we found the first numberclue from the bottom?
                    {
                        if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                        {
                            noMoreMatches = true;
                        }
                    }
                }
                
                // The backward pass compares against the pattern from its last entry downward, so
                // the first run met from this end is matched against the last expected run.
                if(runTotal_fromBottom > 0)
                {
                    if(runningNumberclue_fromBottom < 0)
                        continue;
                    
                    //now decide if it's a numberclue or a dupe run - we play off the levelimage array
                    if(runTotal_fromBottom == levelimageColPattern[runningNumberclue_fromBottom])
                    {
                        if(!findsFirstNumberclueAtBottom && runningNumberclue_fromBottom == (numberOfNumbercluesInThisCol - 1))
                        {
                            //we need to be able to find the 0 numberclue again in CTOP->Cbot but we need to prevent the swapping, which is why CTOP->Cbot uses a while not for
                            findsFirstNumberclueAtBottom = true;
                        }
                        else
                        {
                            cols_potentialRunsArray.Add(columnNumClues[theCol,runningNumberclue_fromBottom]);
                        }
                    }
                    else
                    {
                        //no point trying to look further down the list, if it doesn't match, it doesn't match
                        break;
                    }
                        
                    runTotal_fromBottom = 0;
                    runningNumberclue_fromBottom -= 1;
                }
            }
            
            if(breakOutOfLoop)
                break;
        }

        //backwards list
        if(noMoreMatches && cols_potentialRunsArray.Count > 0)
        {
            cols_potentialRunsArray.RemoveAt(cols_potentialRunsArray.Count-1);
        }
        noMoreMatches = false;
        //---------------------

        //count instances of mini-cluster (hack)
        for(int i = 0 ; i < paintingManager.sectionSizeHeight ; i++) //iterate vertical
        {
            // Counts runs of FULL cells, where EMPTY, X or the line end closes a run.
            int colIndex = (int)(startIndexOfSection.x + theCol);
            int rowIndex = (int)(startIndexOfSection.y + i);
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                miniClusterChunkCounter += 1;
            }

            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || i == paintingManager.sectionSizeHeight-1)
            {
                if(miniClusterChunkCounter > 0)
                {
                    miniClusterRunCount += 1;
                    miniClusterChunkCounter = 0;
                }
            }
        }
        
        //exceptions - all these create a problem if added at the beginning - 123456 - 126345 - needs to be in the hackArray IMMEDIATELY
        //0xx - start/end problem ***rare though***
        if(findsFirstNumberclueAtTop)
        {
            // Held-back outermost labels are appended after both passes, so they come after the
            // scan candidates and are greyed only if the count-1 limit leaves room.
            cols_potentialRunsArray.Add(columnNumClues[theCol,0]);
        }

        if(findsFirstNumberclueAtBottom)
        {
            // cols_numbercluesToGreyOut is still empty here, so this adds the last label whenever
            // the column has any label.
            if(numberOfNumbercluesInThisCol > cols_numbercluesToGreyOut.Count)
            cols_potentialRunsArray.Add(columnNumClues[theCol,numberOfNumbercluesInThisCol-1]);
        }
        
        //special exception for specific case of 00000| with 10 and 11 as answer
        if(numberOfNumbercluesInThisCol == 2 && cols_numbercluesToGreyOut.Count == 2 && miniClusterRunCount >= 1)
        {
            cols_potentialRunsArray.RemoveAt(cols_potentialRunsArray.Count-1);
        }
            
        // Moves candidates into the result in list order while it holds fewer than count-1
        // entries, so this step never greys every label of a line; only the exact match below can.
        // Example: 3 labels and 3 candidates grey the first 2. A one-label column is greyed only
        // by exact match.
        while(cols_numbercluesToGreyOut.Count < numberOfNumbercluesInThisCol - 1)
        {
            if(cols_potentialRunsArray.Count > 0) //here in case it fails
            {
                tk2dTextMesh numberClueToDecolour = cols_potentialRunsArray[0];
                if(cols_numbercluesToGreyOut.Count + 1 < numberOfNumbercluesInThisCol)
                {
                    cols_numbercluesToGreyOut.Add(numberClueToDecolour);
                    cols_potentialRunsArray.RemoveAt(0);
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        //if we found no errors of the mini-cluster (dupes), check they match exactly - if not, show none as greyed out
        chunkCounter_fromTop = 0;
        cols_exactMatchCheckArray.Clear();
        for(int i = 0 ; i < paintingManager.sectionSizeHeight ; i++) //iterate vertical
        {
            int colIndex = (int)(startIndexOfSection.x + theCol);
            int rowIndex = (int)(startIndexOfSection.y + i);

            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                chunkCounter_fromTop += 1;
            }
            
            if(gcState != GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL || i == paintingManager.sectionSizeHeight-1)
            {
                if(chunkCounter_fromTop > 0)
                {
                    cols_exactMatchCheckArray.Add(chunkCounter_fromTop);
                    chunkCounter_fromTop = 0;
                }
            }
        }

        // All labels are greyed only when the player's run count equals the expected count and
        // each length matches in order. Example: pattern [2, 1] and cells F F X F give [2, 1], so
        // both grey; F F X F F gives [2, 2], and the candidate result stands.
        if(cols_exactMatchCheckArray.Count == OLDrunTotal_fromTop)
        {   
            bool matches = true;
            
            for(int i = 0 ; i < OLDrunTotal_fromTop ; i++)
            {
                int val1 = cols_exactMatchCheckArray[i];
                int val2 = levelimageColPattern[i];

                if(val1 != val2)
                {
                    matches = false;
                }
            }

            if(matches)
            {
                cols_numbercluesToGreyOut.Clear();
                for(int i = 0 ; i < OLDrunTotal_fromTop ; i++)
                {
                    cols_numbercluesToGreyOut.Add(columnNumClues[theCol,i]);
                }
            }           
        }

        return cols_numbercluesToGreyOut;
    }
    
    /// <summary>
    /// Row counterpart with the same steps. levelimageRowPattern is filled reversed, so the
    /// left-to-right pass matches against its highest index and the right-to-left pass against
    /// index 0; (count-1) minus a pattern index turns it back into a rowNumClues index.
    /// </summary>
    private List<tk2dTextMesh> GetNumbercluesThatNeedGreyingOutInThisRow(int theRow)
    {
        rows_numbercluesToGreyOut.Clear();
        rows_potentialRunsArray.Clear();

        int runTotal_fromLeft = 0;
        int OLD_runTotal_fromLeft = 0;
        
        int runTotal_fromRight = 0; //starts at 0 so we can pick out the empty squares in WWW123 (if running is RHS low->high)

        int numberOfNumbercluesInThisCol = GetNumberOfNumbercluesInThisRowOrCol('r', theRow); //howmany numberclues do we have?
        int runningNumberclue_fromRight = numberOfNumbercluesInThisCol - 1;

        int attemptedCellExtentMatches_FromLeft = 0;
        int chunkCounter_fromLeft = 0;
        
        int miniClusterChunkCounter = 0;
        int miniClusterRunCount = 0;

        int numberOfColumns = paintingManager.sectionSizeWidth;

        bool findsFirstNumberclueOnTheLeft = false;
        bool findsFirstNumberclueOnTheRight = false;

        Vector2 startIndexOfSection = gridcelsManager.GetStartingIndexForCurrentSection();

        for(int i = 0 ; i < numberOfColumns ; i++) //iterate horizontal - fill the paintingRun array
        {
            int colIndex = (int)(startIndexOfSection.x + i);
            int rowIndex = (int)(startIndexOfSection.y + theRow);
            
            Color col = paintingManager.paintingBitmap.GetPixel(colIndex, rowIndex);
            
            if(col != Color.white)
            {
                chunkCounter_fromLeft += 1;
            }

            if(col == Color.white || i == numberOfColumns-1)
            {
                if(chunkCounter_fromLeft > 0)
                {
                    if(OLD_runTotal_fromLeft < 0)
                        continue;
                    
                    // Example: runs 3 then 1 from the left, with 2 labels, store pattern[1] = 3
                    // and pattern[0] = 1.
                    levelimageRowPattern[(numberOfNumbercluesInThisCol-1)-OLD_runTotal_fromLeft] = chunkCounter_fromLeft;
                    chunkCounter_fromLeft = 0;
                    OLD_runTotal_fromLeft += 1;
                }
            }
        }

        bool noMoreMatches = false;
        for(int i = 0 ; i < numberOfColumns ; i++) //iterate horizontal - check 
        {
            int colIndex = (int)(startIndexOfSection.x + i);
            int rowIndex = (int)(startIndexOfSection.y + theRow);
            
            bool breakOutOfLoop = false;
            bool doCheckInAnyway = false;
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                runTotal_fromLeft += 1;
            }
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
            {
                if(runTotal_fromLeft > 0)
                {
                    doCheckInAnyway = true;
                }
                breakOutOfLoop = true;
            }

            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || i == numberOfColumns-1 || doCheckInAnyway)  //at the end of a run or end of gridcel section
            {
                if(!breakOutOfLoop)
                {
                    if(i == numberOfColumns-1 && findsFirstNumberclueOnTheLeft)
                    {
                        if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                        {
                            noMoreMatches = true;
                        }
                    }
                }
                // The left pass starts at runningNumberclue_fromRight = count-1, the leftmost
                // expected run. A matched label is rowNumClues[row, (count-1) - that index], which
                // is 0 for the first match.
                if(runTotal_fromLeft > 0)
                {
                    if(runningNumberclue_fromRight < 0)
                        continue;
                    
                    //now decide if it's a numberclue or a dupe run - we play off the levelimage array
                    if(runTotal_fromLeft == levelimageRowPattern[runningNumberclue_fromRight])
                    {
                        if(!findsFirstNumberclueOnTheLeft && runningNumberclue_fromRight == (numberOfNumbercluesInThisCol-1))
                        {
                            //we need to be able to find the 0 numberclue again in RL->LR but we need to prevent the swapping, which is why CTOP->Cbot uses a while not for
                            //if a run ends on last column and it's a 3456 and you're on 6 at end of col ~ 3-16-10- which is correct
                            findsFirstNumberclueOnTheLeft = true;
                        }
                        else
                        {
                            int index = (numberOfNumbercluesInThisCol - 1) - runningNumberclue_fromRight;
                            rows_potentialRunsArray.Add(rowNumClues[theRow,index]);
                        }
                    }
                    else
                    {
                        //no point trying to look further down the list, if it doesn't match, it doesn't match
                        break;
                    }
                    
                    runTotal_fromLeft = 0;
                    runningNumberclue_fromRight -= 1;
                }
            }
            
            if(breakOutOfLoop)
                break;
        }

        //backwards 
        if(noMoreMatches && rows_potentialRunsArray.Count > 0)
        {
            rows_potentialRunsArray.RemoveAt(rows_potentialRunsArray.Count-1);
        }
        noMoreMatches = false;

        //so if we had 353 and matched the third one, we had 33, and this would fail because we can't have 33 matching again, though it would match 3
        for(int i = 0 ; i < numberOfColumns ; i++) //iterate horizontal - check exceptions
        {
            
            // Reversed column index, so i = 0 reads the section's last column.
            int colIndex = (int)(startIndexOfSection.x + (numberOfColumns-1-i));
            int rowIndex = (int)(startIndexOfSection.y + theRow);
            
            bool breakOutOfLoop = false;
            bool doCheckInAnyway = false;
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                runTotal_fromRight += 1;
            }
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY)
            {
                if(runTotal_fromRight > 0)
                {
                    doCheckInAnyway = true;
                }
                breakOutOfLoop = true;
            }
                                
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || i == numberOfColumns-1 || doCheckInAnyway)  //at the end of a run or end of gridcel section
            {
                if(!breakOutOfLoop)
                {
                    if(i == numberOfColumns-1 && findsFirstNumberclueOnTheRight)
                    {
                        if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
                        {
                            noMoreMatches = true;
                        }
                    }
                }
                
                // The right pass starts at pattern index 0, the rightmost expected run, whose
                // label is rowNumClues[row, count-1].
                if(runTotal_fromRight > 0)
                {
                    if(attemptedCellExtentMatches_FromLeft >= numberOfNumbercluesInThisCol)
                        continue;
                    
                    //now decide if it's a numberclue or a dupe run - we play off the levelimage array
                    if(runTotal_fromRight == levelimageRowPattern[attemptedCellExtentMatches_FromLeft])
                    {
                        if(!findsFirstNumberclueOnTheRight && attemptedCellExtentMatches_FromLeft == 0)
                        {
                            //we need to be able to find the 0 numberclue again in RL->LR but we need to prevent the swapping, which is why CTOP->Cbot uses a while not for
                            findsFirstNumberclueOnTheRight = true;
                        }
                        else
                        {
                            int index = (numberOfNumbercluesInThisCol - 1) - attemptedCellExtentMatches_FromLeft;
                            rows_potentialRunsArray.Add(rowNumClues[theRow,index]);
                        }
                    }
                    else
                    {
                        //no point trying to look further down the list, if it doesn't match, it doesn't match
                        break;
                    }
                        
                    runTotal_fromRight = 0;
                    attemptedCellExtentMatches_FromLeft += 1;
                }
            }
            
            if(breakOutOfLoop)
                break;
        }

        //backwards list
        if(noMoreMatches && rows_potentialRunsArray.Count > 0)
        {
            rows_potentialRunsArray.RemoveAt(rows_potentialRunsArray.Count-1);
        }
        noMoreMatches = false;
        //---------------------

        //count instances of mini-cluster (hack)
        for(int i = 0 ; i < numberOfColumns ; i++) //iterate horizontal
        {
            int colIndex = (int)(startIndexOfSection.x + i);
            int rowIndex = (int)(startIndexOfSection.y + theRow);
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                miniClusterChunkCounter += 1;
            }

            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_EMPTY || gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_X || i == numberOfColumns-1)
            {
                if(miniClusterChunkCounter > 0)
                {
                    miniClusterRunCount += 1;
                    miniClusterChunkCounter = 0;
                }
            }
        }
        
        //exceptions - all these create a problem if added at the beginning - 123456 - 126345 - needs to be in the hackArray IMMEDIATELY
        //0xx - start/end problem ***rare though***
        if(findsFirstNumberclueOnTheRight)
        {
            // Held-back outermost labels: the right end's is the last label, and the left end's is
            // label 0.
            rows_potentialRunsArray.Add(rowNumClues[theRow, numberOfNumbercluesInThisCol-1]);
        }

        if(findsFirstNumberclueOnTheLeft)
        {
            // rows_numbercluesToGreyOut is still empty here, so label 0 is added whenever the row
            // has any label.
            if(numberOfNumbercluesInThisCol > rows_numbercluesToGreyOut.Count)
            rows_potentialRunsArray.Add(rowNumClues[theRow, 0]);
        }
        
        //special exception for specific case of 00000| with 10 and 11 as answer
        if(numberOfNumbercluesInThisCol == 2 && rows_numbercluesToGreyOut.Count == 2 && miniClusterRunCount >= 1)
        {
            rows_potentialRunsArray.RemoveAt(rows_potentialRunsArray.Count-1);
        }
        
        // Same count-1 limit as the column version.
        while(rows_numbercluesToGreyOut.Count < numberOfNumbercluesInThisCol - 1)
        {
            if(rows_potentialRunsArray.Count > 0) //here in case it fails
            {
                tk2dTextMesh numberClueToDecolour = rows_potentialRunsArray[0];
                if(rows_numbercluesToGreyOut.Count + 1 < numberOfNumbercluesInThisCol)
                {
                    rows_numbercluesToGreyOut.Add(numberClueToDecolour);
                    rows_potentialRunsArray.RemoveAt(0);
                }
                else
                {
                    break;
                }
            }
            else
            {
                break;
            }
        }

        //if we found no errors of the mini-cluster (dupes), check they match exactly - if not, show none as greyed out
        chunkCounter_fromLeft = 0;
        rows_exactMatchCheckArray.Clear();
        for(int i = 0 ; i < numberOfColumns ; i++) //iterate horizontal
        {
            int colIndex = (int)(startIndexOfSection.x + i);
            int rowIndex = (int)(startIndexOfSection.y + theRow);
            
            GameplayCommonStuff.GridcelStates gcState = gridcelsManager.GetGridcelState_AllSections(new Vector2(colIndex,rowIndex));
            
            if(gcState == GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL)
            {
                chunkCounter_fromLeft += 1;
            }
            
            if(gcState != GameplayCommonStuff.GridcelStates.GRIDCELSTATE_FULL || i == numberOfColumns-1)
            {
                if(chunkCounter_fromLeft > 0)
                {
                    rows_exactMatchCheckArray.Add(chunkCounter_fromLeft);
                    chunkCounter_fromLeft = 0;
                }
            }
        }

        if(rows_exactMatchCheckArray.Count == OLD_runTotal_fromLeft)
        {   
            bool matches = true;
            
            for(int numberIdx = 0 ; numberIdx < OLD_runTotal_fromLeft ; numberIdx++)
            {
                int val1 = rows_exactMatchCheckArray[numberIdx]; 
                // Player runs are collected left to right, so they are compared against the
                // reversed pattern from its top index down. Example: stored pattern [1, 3] matches
                // player runs [3, 1].
                int srcArrayIdx = (OLD_runTotal_fromLeft-1-numberIdx);
                int val2 = levelimageRowPattern[srcArrayIdx];
                
                if(val1 != val2)
                {
                    matches = false;
                }
                    
            }

            if(matches)
            {
                rows_numbercluesToGreyOut.Clear();
                for(int i = 0 ; i < OLD_runTotal_fromLeft ; i++)
                {
                    rows_numbercluesToGreyOut.Add(rowNumClues[theRow,i]);
                }
            }
        }

        return rows_numbercluesToGreyOut;
    }

    /// <summary>
    /// Returns true only when no label's colour equals Color.white exactly, and also for a section
    /// with no labels. It reads the current label colours, so grey state must already be up to
    /// date.
    /// </summary>
    public bool isThisSectionComplete(Vector2 theSection)
    {
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_row ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = rowNumClues[rowIndex, numberclueIndex];

                if(numberclue.color == Color.white)
                {
                    return false;
                }
            }
        }

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate vertical
        {
            int numberclues_col = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_col ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = columnNumClues[colIndex, numberclueIndex];

                if(numberclue.color == Color.white)
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Changes only alpha, so each label keeps its white or grey.
    /// </summary>
    public void SetOpacityOfAllNumberclues(float theAlpha)
    {
        for(int rowIndex = 0 ; rowIndex < paintingManager.sectionSizeHeight ; rowIndex++) //iterate vertical
        {
            int numberclues_row = GetNumberOfNumbercluesInThisRowOrCol('r', rowIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_row ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = rowNumClues[rowIndex, numberclueIndex];

                numberclue.color = new Color(numberclue.color.r, numberclue.color.g, numberclue.color.b, theAlpha);
            }
        }

        for(int colIndex = 0 ; colIndex < paintingManager.sectionSizeWidth ; colIndex++) //iterate vertical
        {
            int numberclues_col = GetNumberOfNumbercluesInThisRowOrCol('c', colIndex);

            for(int numberclueIndex = 0 ; numberclueIndex < numberclues_col ; numberclueIndex++)
            {
                tk2dTextMesh numberclue = columnNumClues[colIndex, numberclueIndex];

                numberclue.color = new Color(numberclue.color.r, numberclue.color.g, numberclue.color.b, theAlpha);
            }
        }
    }

    /// <summary>
    /// Backs are found by tag, and only alpha changes, so the striping colours are kept.
    /// </summary>
    public void SetOpacityOfAllNumberclueBacks(float theAlpha)
    {
        GameObject[] numberclueBacksInScene_cols = GameObject.FindGameObjectsWithTag("numberclueBackCol");
        GameObject[] numberclueBacksInScene_rows = GameObject.FindGameObjectsWithTag("numberclueBackRow");

        for(int colIndex = 0 ; colIndex < numberclueBacksInScene_cols.Length ; colIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_cols[colIndex];
            
            tk2dSprite sprite = theNumberclueBack.GetComponent<tk2dSprite>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, theAlpha);
        }

        for(int rowIndex = 0 ; rowIndex < numberclueBacksInScene_rows.Length ; rowIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_rows[rowIndex];
            
            tk2dSprite sprite = theNumberclueBack.GetComponent<tk2dSprite>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, theAlpha);
        }
    }

    /// <summary>
    /// For each column back, checks whether the top of the highest label, at the back's rest x,
    /// lies above the viewport. If so, the back slides down so that edge sits at the viewport top,
    /// keeping its offset from it, at half alpha. Otherwise it returns to originalPos at full
    /// alpha. Row backs do the same against the left edge, and labels move with their parents.
    /// </summary>
    public void RepositionNumbercluesAndNumberclueBacksForZoom()
    {
        GameObject[] numberclueBacksInScene_cols = GameObject.FindGameObjectsWithTag("numberclueBackCol");
        GameObject[] numberclueBacksInScene_rows = GameObject.FindGameObjectsWithTag("numberclueBackRow");

        for(int colIndex = 0 ; colIndex < numberclueBacksInScene_cols.Length ; colIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_cols[colIndex];
            tk2dSprite sprite = theNumberclueBack.GetComponent<tk2dSprite>();
            NumberclueBack_ExtraStuff nbeStuff = theNumberclueBack.GetComponent<NumberclueBack_ExtraStuff>();
            
            Vector3 posForTopRow = new Vector3(nbeStuff.originalPos.x, this.topEdgeOfTopmostNumberclue, nbeStuff.originalPos.z);
            Vector3 screenPositionForTopRow = gameplayManager.mainCamera.WorldToViewportPoint(posForTopRow);
            
            if(screenPositionForTopRow.y > 1)
            {
                float top = gameplayManager.mainCamera.ViewportToWorldPoint(new Vector3(0,1,0)).y;
                
                // Example: label top 50, rest y 30 and viewport top 40 give a back y of 40 - 20 =
                // 20.
                theNumberclueBack.transform.position = new Vector3(theNumberclueBack.transform.position.x, top - (this.topEdgeOfTopmostNumberclue-nbeStuff.originalPos.y), theNumberclueBack.transform.position.z);

                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0.5f);
            }
            else
            {
                theNumberclueBack.transform.position = nbeStuff.originalPos;

                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
            }
        }

        for(int rowIndex = 0 ; rowIndex < numberclueBacksInScene_rows.Length ; rowIndex++)
        {
            GameObject theNumberclueBack = numberclueBacksInScene_rows[rowIndex];
            tk2dSprite sprite = theNumberclueBack.GetComponent<tk2dSprite>();
            NumberclueBack_ExtraStuff nbeStuff = theNumberclueBack.GetComponent<NumberclueBack_ExtraStuff>();
            

            
            Vector3 posForTopRow = new Vector3(this.leftEdgeOfLeftmostNumberclue, nbeStuff.originalPos.y, nbeStuff.originalPos.z);
            Vector3 screenPositionForTopRow = gameplayManager.mainCamera.WorldToViewportPoint(posForTopRow);
            
            if(screenPositionForTopRow.x < 0)
            {
                float left = gameplayManager.mainCamera.ViewportToWorldPoint(new Vector3(0,0,0)).x;
                
                // Example: label left -50, rest x -30 and viewport left -40 give a back x of -40 +
                // 20 = -20.
                theNumberclueBack.transform.position = new Vector3(left + (nbeStuff.originalPos.x - this.leftEdgeOfLeftmostNumberclue), theNumberclueBack.transform.position.y, theNumberclueBack.transform.position.z);

                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 0.5f);
            }
            else
            {
                theNumberclueBack.transform.position = nbeStuff.originalPos;

                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1);
            }
        }
    }

    /// <summary>
    /// Returns column 0's back tk2d scale, or Vector3.one when the array is empty. The array must
    /// already have been created by layout.
    /// </summary>
    public Vector3 GetTk2dScaleOfAColNumberclueBack()
    {
        if(this.columnNumberclueBacks.Length > 0)
        {
            tk2dSprite sprite = this.columnNumberclueBacks[0].GetComponent<tk2dSprite>();
            
            return sprite.scale;
        }
        return Vector3.one;
    }

    public Vector3 GetTk2dScaleOfARowNumberclueBack()
    {
        if(this.rowNumberclueBacks.Length > 0)
        {
            tk2dSprite sprite = this.rowNumberclueBacks[0].GetComponent<tk2dSprite>();
            
            return sprite.scale;
        }
        return Vector3.one;
    }
}
