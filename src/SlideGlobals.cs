/*
 * Holds the slide puzzle's settings in static fields, so they persist across scene loads and can
 * be read without a reference to any instance. Generator reads difficulty to choose the grid size
 * and the Controller's difficulty value. It uses Category as an index into its levelsPerGame array
 * and, lowercased, as the Resources folder name, while PUZZLEMATERIALS supplies the image name
 * inside that folder.
 */
using UnityEngine;
/// <summary>
/// All state is static and Start and Update are empty, so an instance of this component adds no
/// behaviour of its own.
/// </summary>
public class SlideGlobals : MonoBehaviour
{
    /// <summary>
    /// EASY gives a 3x3 grid with a Controller difficulty of 22 in Generator, the same as any value
    /// its switch does not list.
    /// </summary>
    public static Difficulty difficulty = Difficulty.EASY;
    /// <summary>
    /// The enum's order must match the order of the groups in PUZZLEMATERIALS and of the counts in
    /// levelsPerGame, since Generator sums the counts of the earlier categories to find where a
    /// category's images start.
    /// </summary>
    public static Category Category = global::Category.ONE;
    /// <summary>
    /// Static state shared between scenes and objects; goToNextLevel is a one-shot flag that the
    /// Controller clears.
    /// </summary>
    public static bool disableLevelButtons = false;
    /// <summary>
    /// Being static, these flags keep their value across a scene load until code sets them back to
    /// false.
    /// </summary>
    public static bool goToNextLevel = false;
    public static bool goToFirst = false;
		
    /// <summary>
    /// Image names are grouped by category in enum order; the per-category counts in levelsPerGame
    /// must add up to this array's length or the lookup goes out of range.
    /// </summary>
    public static string[] PUZZLEMATERIALS = new string[] {"Paarden-bij-boerderij-2",
		 "Boerderij-4",
		 "Paard-bij-boerderij-1",
		 "Paard-bij-boerderij-2",
		 "Paard-bij-boerderij-3",
		 "Paarden-bij-boerderij-1",
		 "Boerderij",
		 "Paarden-bij-boerderij-3",
		 "Paarden-bij-boerderij-4",
		 "Paarden-bij-boerderij-5",
		 "Paarden-bij-boerderij-6",
		 "Paarden-in-natuur-8",
		 "Paarden-in-open-natuurgebied-7",
		 "Paarden-in-open-natuurgebied-8",
		 "Paard-en-kar-1",
		 "Paard-in-bos",
		 "Paard-met-schaap",
		 "Paard-op-boerderij",
		 "Paard-op-boerderij-2",
		 "Paard-op-boerderij-3",
		 "Book",
		 "Book-2",
		 "Eenhoorn",
		 "Eenhoorn-2",
		 "Oorkonde",
		 "Paard-1",
		 "Paard-2",
		 "Paardenkop",
		 "Paardenspul",
		 "Paardenspul-2",
		 "Paardenspul-3",
		 "Paard-en-wagen",
		 "Paardrijwinnaar",
		 "Pony",
		 "Renbaan",
		 "Horse-riding-1",
		 "Ijsprinses",
		 "Paard",
		 "Paard-bij-meer-3",
		 "paard-bij-meer-4",
		 "Paarden",
		 "Paarden-in-natuur-3",
		 "Paarden-in-natuur-6",
		 "Paarden-in-natuur-7",
		 "Paarden-in-open-natuurgebied-1",
		 "Paarden-in-open-natuurgebied-2",
		 "Paarden-in-open-natuurgebied-9",
		 "Paarden-in-stad-1",
		 "Paarden-in-stad-2",
		 "Paarden-in-stad-3",
		 "Paarden-in-stad-4",
		 "Paarden-in-stad-5",
		 "Paarden-in-stad-6",
		 "Paard-en-kar-2",
		 "Paarden-met-bloemen-6",
		 "Paardrijden",
		 "Palmbomen",
		 "Koets",
		 "Palmbomen-2",
		 "Prinses-en-paard",
		 "Renbaan-2",
		 "Renbaan-3",
		 "Renbaan-4",
		 "Renbaan-5",
		 "Boerderij-2",
		 "Eenhoorn-3",
		 "Eenhoorn-4",
		 "Eenhoorn-5",
		 "Paard-3",
		 "Paard-bij-bomen-1",
		 "Paard-bij-grot",
		 "Paard-bij-meer-2",
		 "Paard-bij-rivier",
		 "Paarden-assorti",
		 "Paarden-bij-water-1",
		 "Paardenhoofd",
		 "Paarden-in-natuur-1",
		 "Paarden-in-natuur-2",
		 "Paarden-in-natuur-4",
		 "Paarden-in-natuur-5",
		 "Paarden-in-open-natuurgebied-3",
		 "Paarden-in-open-natuurgebied-4",
		 "Paarden-in-open-natuurgebied-5",
		 "Paarden-in-open-natuurgebied-6",
		 "Paarden-met-bloemen-1",
		 "Paarden-met-bloemen-2",
		 "Paarden-met-bloemen-3",
		 "Paarden-met-bloemen-4",
		 "Paarden-met-wagen-1",
		 "Paarden-over-water-springen",
		 "Paard-en-trainer-1",
		 "Paard-en-wagen-1",
		 "Paard-in-bos-2",
		 "Paard-in-bos-3",
		 "Paard-in-bos-4",
		 "Paard-middeleeuws-1",
		 "Indiaan",
		 "Indiaan-2",
		 "Indiaan-3",
		 "Paarden-in-saloon-1",
		 "Paarden-in-saloon-2",
		 "Paarden-in-saloon-3",
		 "Paarden-in-saloon-4",
		 "Paarden-in-saloon-5",
		 "Western-1",
		 "Western-2",
		 "Western-3"};

    /// <summary>
    /// Empty, so this component does no work per frame.
    /// </summary>
    private void Start()
    {
    }

    private void Update()
    {
    }
}
