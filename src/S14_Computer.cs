/*
 * Runs a six-tile swap puzzle. Start records each tile's home position, then moves tile i to the
 * home at index PuzzleRandom[i]. Clicking one tile and then another swaps their positions.
 * AlreadyClicked and AlreadyClickedName carry the first pick between calls. After each swap,
 * checkFinished counts the tiles sitting on their own home and shows the molecule clue when all
 * six are.
 */
using System.Collections.Generic;
using UnityEngine;
using EscapeGame;

public class S14_Computer : MonoBehaviour {

    private GameObject MoleculeStructureClue;

    private GameObject Puzzle;

    GameObject[] PuzzleArray = new GameObject[6];
    /// <summary>
    /// Holds indices as strings, parsed in Start. Each must parse as an int from 0 to 5, or the
    /// parse or array lookup throws.
    /// </summary>
    public List<string> PuzzleRandom;
    Vector3[] PuzzleArrayPos = new Vector3[6];
    string[] PuzzleArrayName = new string[6];

    private bool AlreadyClicked = false;
    string AlreadyClickedName = string.Empty;

	void Start () {
        
        PuzzleRandom = RandomNumberClass.getRandomNumberList(6, 0, 6);
        Debug.Log(PuzzleRandom.ToArray());
        
        MoleculeStructureClue = transform.Search("MoleculeStructureClue").gameObject;
        Puzzle = transform.Search("Puzzle").gameObject;

        // ComputerPuzzle1 to ComputerPuzzle6 map to indices 0 to 5, so PuzzleArrayName[i] names
        // PuzzleArray[i] and PuzzleArrayPos[i] is its home.
        for (int i = 1; i < 7; i++) {

            PuzzleArray[i - 1] = Puzzle.transform.Search("ComputerPuzzle" + i).gameObject;
            PuzzleArrayPos[i - 1] = Puzzle.transform.Search("ComputerPuzzle" + i).position;
            PuzzleArrayName[i - 1] = "ComputerPuzzle" + i;
        }

        for (int i = 0; i < 6; i++) {
            // Example: if PuzzleRandom[0] is "3", ComputerPuzzle1 starts on ComputerPuzzle4's
            // home.
            PuzzleArray[i].transform.position = PuzzleArrayPos[int.Parse(PuzzleRandom[i])];
        }

        
		MoleculeStructureClue.SetActive (false);
        
        
    }

    public void ObjectClick(string name) {

        switch (name) {
            case "ComputerPuzzle1":
            case "ComputerPuzzle2":
            case "ComputerPuzzle3":
            case "ComputerPuzzle4":
            case "ComputerPuzzle5":
            case "ComputerPuzzle6":
                // Clicking the same tile twice gives equal indices. Its position stays the same
                // and the selection is cleared.
                if (AlreadyClicked) {
                    int clickedIndex = 0;
                    int alreadyClickedIndex = 0;
                    for (int i = 0; i < 6; i++) {
                        if (PuzzleArrayName[i] == name) {
                            clickedIndex = i;
                        }

                        if (PuzzleArrayName[i] == AlreadyClickedName) {
                            alreadyClickedIndex = i;
                        }
                    }
                    Vector3 clickedPos = PuzzleArray[clickedIndex].transform.position;
                    PuzzleArray[clickedIndex].transform.position = PuzzleArray[alreadyClickedIndex].transform.position;
                    PuzzleArray[alreadyClickedIndex].transform.position = clickedPos;

                    AlreadyClicked = false;
                    AlreadyClickedName = string.Empty;

                    checkFinished();
                }
                else {
                    AlreadyClicked = true;
                    AlreadyClickedName = name;
                }
                break;
        }
    }

    void checkFinished() {
        int count = 0;
        for (int i = 0; i < 6; i++) {
            // Unity's Vector3 == allows a tiny tolerance. Swaps copy positions exactly anyway.
            if (PuzzleArray[i].transform.position == PuzzleArrayPos[i]) {
                count++;
            }
        }

        Debug.Log(count);

        if (count == 6) {
            MoleculeStructureClue.SetActive(true);
        }
    }

    void Update () {
		
	}
}
