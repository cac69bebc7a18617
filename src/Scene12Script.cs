/*
 * Holds a fixed table of name pairs for this scene and, on Start, hands it to the GameClass
 * component found on the main camera through setSceneDiffSprites. The table has 90 rows of two
 * strings each, and this script keeps no other state and does nothing else with the table once it
 * has been passed.
 */
using UnityEngine;
using EscapeGame;
public class Scene12Script : MonoBehaviour {
    GameClass GC;    
    /// <summary>
    /// Each row pairs the name in column 0 with the name in column 1. Rows come in groups sharing a
    /// prefix: in each of the six drawer groups and in the PainOintment, TripleOintment and
    /// IVbottle groups, all six rows share one second-column name, while the three Mask rows each
    /// point at a different name and the two SyringyFill rows point at each other. The trailing 0
    /// to 5 comments restart in every drawer group, marking a row's place within it. Many names
    /// match objects searched for elsewhere, such as PainOintment1 to PainOintment6 and IVbottle1
    /// to IVbottle6 under TabScript, SyringyFill1 and SyringyFill3 in Syrige, and CrossUp,
    /// CrossDown, CrossLeft and CrossRight in Scene12_CrossBg, so renaming those objects means
    /// editing this table too.
    /// </summary>
    string[,] diffTextureArr = new string[,] {
        {"PharmacyDrawerTopOpenMB0","PharmacyDrawerTopOpenMB"},//0
	    {"PharmacyDrawerTopOpenMB1","PharmacyDrawerTopOpenMB"},//1
	    {"PharmacyDrawerTopOpenMB2","PharmacyDrawerTopOpenMB"},//2
	    {"PharmacyDrawerTopOpenMB3","PharmacyDrawerTopOpenMB"},//3
	    {"PharmacyDrawerTopOpenMB4","PharmacyDrawerTopOpenMB"},//4
	    {"PharmacyDrawerTopOpenMB5","PharmacyDrawerTopOpenMB"},//5
	    {"PharmacyDrawerTopOpenMR0","PharmacyDrawerTopOpenMR"},//0
	    {"PharmacyDrawerTopOpenMR1","PharmacyDrawerTopOpenMR"},//1
	    {"PharmacyDrawerTopOpenMR2","PharmacyDrawerTopOpenMR"},//2
	    {"PharmacyDrawerTopOpenMR3","PharmacyDrawerTopOpenMR"},//3
	    {"PharmacyDrawerTopOpenMR4","PharmacyDrawerTopOpenMR"},//4
	    {"PharmacyDrawerTopOpenMR5","PharmacyDrawerTopOpenMR"},//5
        {"PharmacyDrawerTopOpenMY0","PharmacyDrawerTopOpenMY"},//0
	    {"PharmacyDrawerTopOpenMY1","PharmacyDrawerTopOpenMY"},//1
	    {"PharmacyDrawerTopOpenMY2","PharmacyDrawerTopOpenMY"},//2
	    {"PharmacyDrawerTopOpenMY3","PharmacyDrawerTopOpenMY"},//3
	    {"PharmacyDrawerTopOpenMY4","PharmacyDrawerTopOpenMY"},//4
	    {"PharmacyDrawerTopOpenMY5","PharmacyDrawerTopOpenMY"},//5
        {"PharmacyDrawerTopOpenMG0","PharmacyDrawerTopOpenMG0"},//0
        {"PharmacyDrawerTopOpenMG1","PharmacyDrawerTopOpenMG0"},//1
        {"PharmacyDrawerTopOpenMG2","PharmacyDrawerTopOpenMG0"},//2
        {"PharmacyDrawerTopOpenMG3","PharmacyDrawerTopOpenMG0"},//3
        {"PharmacyDrawerTopOpenMG4","PharmacyDrawerTopOpenMG0"},//4
        {"PharmacyDrawerTopOpenMG5","PharmacyDrawerTopOpenMG0"},//5
        {"PharmacyDrawerTopOpenMO0","PharmacyDrawerTopOpenMO"},//0
	    {"PharmacyDrawerTopOpenMO1","PharmacyDrawerTopOpenMO"},//1
	    {"PharmacyDrawerTopOpenMO2","PharmacyDrawerTopOpenMO"},//2
	    {"PharmacyDrawerTopOpenMO3","PharmacyDrawerTopOpenMO"},//3
	    {"PharmacyDrawerTopOpenMO4","PharmacyDrawerTopOpenMO"},//4
	    {"PharmacyDrawerTopOpenMO5","PharmacyDrawerTopOpenMO"},//5
        {"PharmacyDrawerTopOpenMP0","PharmacyDrawerTopOpenMP"},//0
	    {"PharmacyDrawerTopOpenMP1","PharmacyDrawerTopOpenMP"},//1
	    {"PharmacyDrawerTopOpenMP2","PharmacyDrawerTopOpenMP"},//2
	    {"PharmacyDrawerTopOpenMP3","PharmacyDrawerTopOpenMP"},//3
	    {"PharmacyDrawerTopOpenMP4","PharmacyDrawerTopOpenMP"},//4
	    {"PharmacyDrawerTopOpenMP5","PharmacyDrawerTopOpenMP"},//5
        {"PainOintment6","PainOintment"},
        {"PainOintment1","PainOintment"},
        {"PainOintment2","PainOintment"},
        {"PainOintment3","PainOintment"},
        {"PainOintment4","PainOintment"},
        {"PainOintment5","PainOintment"},
        {"TripleOintment1","TripleOintment"},
        {"TripleOintment2","TripleOintment"},
        {"TripleOintment3","TripleOintment"},
        {"TripleOintment4","TripleOintment"},
        {"TripleOintment5","TripleOintment"},
        {"TripleOintment6","TripleOintment"},
        {"IVbottle1","IVbottle"},
        {"IVbottle2","IVbottle"},
        {"IVbottle3","IVbottle"},
        {"IVbottle4","IVbottle"},
        {"IVbottle5","IVbottle"},
        {"IVbottle6","IVbottle"},
        {"Mask4","Mask1"},
        {"Mask5","Mask2"},
        {"Mask6","Mask3"},
        {"MaskBg 1", "MaskBg"},
        {"SyringyFill3","SyringyFill1"},
        {"SyringyFill1","SyringyFill3"},
        {"CrossDown1","CrossDown"},
        {"CrossRight1","CrossRight"},
        {"CrossUp1","CrossUp"},
        {"CrossLeft1","CrossLeft"},
        {"4ContainerLDrawerCapBC1","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapBC2","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapBC3","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapBC4","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapBW1","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapBW2","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapBW3","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapBY1","4ContainerLDrawerCap4"},
        {"4ContainerLDrawerCapBY2","4ContainerLDrawerCap4"},
        {"4ContainerLDrawerCapBY3","4ContainerLDrawerCap4"},
        {"4ContainerLDrawerCapBR1","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapBR2","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapBR3","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapW1","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapW2","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapW3","4ContainerLDrawerCap1"},
        {"4ContainerLDrawerCapR1","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapR2","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapR3","4ContainerLDrawerCap2"},
        {"4ContainerLDrawerCapC1","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapC2","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapC3","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapC4","4ContainerLDrawerCap3"},
        {"4ContainerLDrawerCapY1","4ContainerLDrawerCap4"},
        {"4ContainerLDrawerCapY2","4ContainerLDrawerCap4"},
        {"4ContainerLDrawerCapY3","4ContainerLDrawerCap4"},
    };

    // Use this for initialization
    void Start () {
        // Camera.main is the camera tagged MainCamera; GetComponent returns null when that camera
        // has no GameClass, and the next call would then throw, so GC must be assigned first.
        GC = Camera.main.GetComponent<GameClass> ();
        // The table is passed a single time, from Start, and this script never reads it again.
        GC.setSceneDiffSprites(diffTextureArr);
	}
}
