/// <summary>
/// Values 1 to 9 number a three-by-three grid row by row from top left; game events start at 100
/// and the UI close at 200.
/// </summary>
public enum AD_POS {
    LEFT_TOP=1,    MIDDLE_TOP=2,    RIGHT_TOP=3,

    LEFT_MIDDLE=4, MIDDLE_MIDDLE=5, RIGHT_MIDDLE=6,

    LEFT_BOTTOM=7, MIDDLE_BOTTOM=8,RIGHT_BOTTOM=9,

    GAME_START=100,GAME_PAUSE=101,GAME_PASSLEVEL=102,GAME_CUSTOM=103,GAME_EXIT =104,

    UI_POP_PURCHASECOMPLETECLOSE=200,
}
