/*
 * Declares enums naming the states of the game flow, a second hold-based flow, characters, enemies
 * and their animations, and the options for banner placement, movement, fly-in direction and
 * reward kind.
 */
using UnityEngine;

public enum GAME_STATE
{
START,
IDLE,
AIMING,
SHOOT,
RESULTS,
}

public enum AEGAME_STATE
{
	IDLE,
	HOLD,
	RESULTS,
}


public enum MTCHAR_STATES
{
	IDLE,
	RUN,
	RUNSTRAIGHT,
	STEADY,
	SWOOP,
    SWOOPUP,
	POOPRUN,
	DIE,
	SUCCESS,   
};

public enum MTENEMY_ANIM_STATES
{
	RUNNING,
    SKATEBOARD,
    UMBRELLA,
    PLACKARD,
    BIRD,
    BOSS,
    SKATEBOARD_UMBRELLA,
};

public enum MTENEMY_STATES
{
	IDLE,
	RUN,
    RUNFAST,
	DIE,
};

public enum BANNER_TYPE
{
	TOP_BANNER,
	BOTTOM_BANNER,
};

public enum MOVESTATES
{
	STATIC,
	MOVELEFTRIGHT,
	MOVEUPDOWN,
	NONE,
};

public enum FLYANIMTYPE
{
	FLYFROMLEFT,
	FLYFROMRIGHT,
	FLYFROMTOP,
	FLYFROMBOTTOM,
};

/// <summary>
/// ZRewardsMgr branches on these values to decide what the reward button does when pressed.
/// </summary>
public enum REWARD_TYPES
{
	SHOP,
	SHARE,
	RATEUS,
	MOREGAMES,
	WATCHVIDEO,
	LIKEUS,
	FOLLOWUS,
	LEADERBOARD,
	CHANGEMODE,
}
