/// <summary>
/// Holds one level's required moves, grid width and height, and raw grid string.
/// </summary>
public class MapModel {

    public int movesRequired { get; set; }
    public int width { get; set; }
    public int height { get; set; }
    public string gridData { get; set; }

    public MapModel()
    {
        
    }
}
