using UnityEngine;

public class WebManager : CustomUnitySingletonPersistent<WebManager> {
	
  public enum Cobrands {
    simple = 0,
    dailyfreegames = 1,
    gamesfree = 2,
    gamesxl = 3,
    fog = 4,
    jsoftj = 5,
    myPlayYard = 6,
    nowgamez = 7,
    trochoivui = 8,
    y8 = 9,
    kibaGames = 10
  }

  /// <summary>
  /// Indexed by the Cobrands value, so entries must stay in enum order; empty entries open an empty
  /// URL.
  /// </summary>
  public static string[] cobrandUrls = { string.Empty, "http://www.dailyfreegames.com/", "http://gamesfree.com/", "http://www.gamesxl.com/", "http://www.freeonlinegames.com/", "http://jsoftj.com/", string.Empty, "http://www.nowgamez.com/", "http://trochoivui.com/", "http://www.y8.com/", "http://www.kibagames.com/" };

  /// <summary>
  /// Parallel to cobrandUrls and indexed the same way; an empty name means that cobrand has no
  /// sprite.
  /// </summary>
  public static string[] cobrandSpriteName = { string.Empty, "DAILYFREEGAMES", "GAMESFREE", "GAMESXL", string.Empty, "JSOFTJ", string.Empty, "NOWGAMEZ", "TROCHOIVUI", "Y8", "KibaGames" };

  /// <summary>
  /// Same order as the Cobrands enum.
  /// </summary>
  public static string[] cobrandName = { "SIMPLE", "DAILYFREEGAMES", "GAMESFREE", "GAMESXL", "FOG", "JSOFTJ", "MYPLAYYARD", "NOWGAMEZ", "TROCHOIVUI", "Y8", "KibaGames" };

  /// <summary>
  /// The url of the "More games" button
  /// </summary>
  public string moreGamesUrl;

  /// <summary>
  /// The name of the game
  /// </summary>
  public string gameName;

  /// <summary>
  /// The Cobrand that identifies the provider of the game
  /// </summary>
  public Cobrands cobrand;
	
  void Start () {
	
  }

  /// <summary>
  /// Is called when the user clicks on the More games button. It opens a different url depending
  /// on the cobrand
  /// </summary>
  public void moreGamesClick(string gameZone) {
    // The content tag is "simple" only for the simple cobrand, and "cobrand" for every other one.
    string type = (cobrand == Cobrands.simple) ? "simple" : "cobrand";
    // The source part is literal text embedded in the query string, not a value computed here.
    UtilParking.OpenURL(moreGamesUrl + "?utm_campaign=" + gameName + "&utm_source=' + window.location.hostname.replace('www','') + '&utm_medium=game_referral&utm_content=" + type + "|" + gameZone);
  }

  /// <summary>
  /// Is called when the user clicks on the provider image. It will open a url depending
  /// on the cobrand
  /// </summary>
  public void cobrandClick() {
    UtilParking.OpenURL(cobrandUrls[(int)cobrand]);
  }
}
