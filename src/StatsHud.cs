/*
 * Draws a stats screen with immediate-mode GUI calls: a map of the level's room grid in the
 * centre, a room legend on the left, a pickup legend on the right, the season name, and a
 * play-time string. Initialize must run first, then ActivateHUD supplies the player and
 * LevelManager that UpdateHUD and DrawHUD dereference. UpdateHUD closes the screen through the
 * GUIManager when that player releases select. DrawHUD nests GUI groups, and DrawMap paints the
 * room grid in four passes (exits, room tiles, icons, locked doors), so each later pass lands on
 * top. m_mapStyle and m_textStyle are shared and mutated by every draw, so each label sets the
 * background, font size, alignment and colour it needs before drawing.
 */
using UnityEngine;

public class StatsHUD : MonoBehaviour
{
	public Texture2D m_backgroundTexture;
	public Texture2D m_parchmentOverlayTextureSmall;
	public Texture2D m_parchmentOverlayTextureBig;
	public Texture2D m_mapOverlayTexture;
	public Texture2D m_borderTexture;
	public Texture2D m_roomTexture;
	public Texture2D m_adjacentRoomTexture;
	public Texture2D m_doorTexture;
	public Texture2D m_lockedDoorTexture;
	public Texture2D m_playerIcon;
	public Texture2D m_bossIcon;
	public Texture2D m_shopIcon;
	public Texture2D m_heartIcon;
	public Texture2D m_keyIcon;
	public Texture2D m_influenceIcon;
	public Texture2D m_passiveIcon;
	public Texture2D m_aspectIcon;
	public Texture2D m_weaponIcon;
	public Texture2D m_spellIcon;
	public Texture2D m_treasureIcon;
	public Texture2D m_eventIcon;
	public Texture2D m_breathIcon;
	public Texture2D m_spiritIcon;
	/// <summary>
	/// Inspector-assigned style reused for all text; DrawHUD and both legend methods overwrite its
	/// size, alignment and colour before each use.
	/// </summary>
	public GUIStyle m_textStyle;

	/// <summary>
	/// Created empty in Initialize; DrawHUD assigns its background every frame from the
	/// GUIManager's large background.
	/// </summary>
	private GUIStyle m_backgroundStyle;
	/// <summary>
	/// Single style used for every textured label; its background is swapped right before each
	/// GUI.Label, so the draw order decides which texture a label shows.
	/// </summary>
	private GUIStyle m_mapStyle;
	/// <summary>
	/// Recomputed from the screen size on every DrawHUD call, so the panel follows resolution
	/// changes.
	/// </summary>
	private Rect m_outerRect;
	/// <summary>
	/// Set by DrawHUD in main-panel coordinates; DrawMap reads only its width and height because it
	/// draws inside the group this rect opens.
	/// </summary>
	private Rect m_mapRect;
	private GUIManager m_guiManager;
	private LevelManager m_levelManager;
	private Player m_player;
	/// <summary>
	/// Snapshot taken in ActivateHUD; it does not advance while the screen stays open.
	/// </summary>
	private string m_playTime;


	/// <summary>
	/// Clears the player and level references, so UpdateHUD and DrawHUD need ActivateHUD to run
	/// before them.
	/// </summary>
	public void Initialize(GUIManager a_manager)
	{
		m_guiManager = a_manager;
		m_levelManager = null;
		m_player = null;
		m_backgroundStyle = new GUIStyle();
		m_mapStyle = new GUIStyle();
		m_playTime = string.Empty;
	}

	/// <summary>
	/// Drops the references to the two styles this component created.
	/// </summary>
	void OnDestroy()
	{
		if(m_backgroundStyle != null)
		{
			m_backgroundStyle = null;
		}

		if(m_mapStyle != null)
		{
			m_mapStyle = null;
		}
	}

	public void ActivateHUD(Player a_player, LevelManager a_manager)
	{
		m_levelManager = a_manager;
		m_player = a_player;
		// GameStats formats the total time from realtimeSinceStartup, which counts real seconds
		// even when the game's time scale is changed.
		m_playTime = GameStats.GetTotalTime(Time.realtimeSinceStartup);
	}

	/// <summary>
	/// Clears the references before handing control back to the GUIManager; UpdateHUD and DrawHUD
	/// then need ActivateHUD again.
	/// </summary>
	void DeactivateHUD()
	{
		m_levelManager = null;
		m_player = null;
		m_guiManager.DeactivateStatsHUD();
	}
	
	public void UpdateHUD()
	{
		// Reacts to the release rather than the press, and reads only the activating player's
		// controller type, so other players' input does not close the screen.
		if(InputManager.ReleasingSelect(m_player.ControllerType))
		{
			DeactivateHUD();
		}
	}

	public void DrawHUD()
	{
		m_backgroundStyle.normal.background = m_guiManager.m_backgroundLarge;
		
		// Insets 10% on each side; at 1920x1080 this gives x 192, y 108, width 1536, height 864.
		m_outerRect = new Rect(0.1f*Screen.width, 0.1f*Screen.height, 0.8f*Screen.width, 0.8f*Screen.height);
		GUI.BeginGroup(m_outerRect, m_backgroundStyle);
		
		// Insets 5% of the outer height on every side; with the 864-high example the margin is
		// 43.2, giving a 1449.6 by 777.6 panel in outer-group coordinates.
		Rect mainPanel = new Rect(0.05f*m_outerRect.height, 0.05f*m_outerRect.height, m_outerRect.width-0.1f*m_outerRect.height, 0.9f*m_outerRect.height);
		GUI.BeginGroup(mainPanel);
		
		// we draw the map first in the center
		m_mapRect = new Rect(0.275f*mainPanel.width, 0.175f*m_outerRect.height, 0.45f*mainPanel.width, 0.55f*m_outerRect.height);	
		GUI.BeginGroup(m_mapRect);
		
		// The map group is begun and ended whether or not DrawMap runs, so the Begin/End pairs
		// stay balanced without a level.
		if(m_guiManager.GameManager != null && m_guiManager.GameManager.Level != null && m_guiManager.GameManager.Level.Modules != null)
		{	
			DrawMap();
		}
		
		// From here on, rectangles are in main-panel coordinates, and the map rectangle acts as
		// the anchor for the banners and the play time.
		GUI.EndGroup();
		
		// map text
		m_mapStyle.normal.background = m_parchmentOverlayTextureSmall;
		// A parchment banner centred on the map's top edge: it starts 5% of the outer height above
		// yMin and is 10% tall, so it straddles the border; the text label reuses the same
		// rectangle on top of it.
		GUI.Label(new Rect(m_mapRect.xMin+0.3f*m_mapRect.width, m_mapRect.yMin-0.05f*m_outerRect.height, 0.4f*m_mapRect.width, 0.1f*m_outerRect.height), string.Empty, m_mapStyle);
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(44);
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		m_textStyle.normal.textColor = Color.black;
		GUI.Label(new Rect(m_mapRect.xMin+0.3f*m_mapRect.width, m_mapRect.yMin-0.05f*m_outerRect.height, 0.4f*m_mapRect.width, 0.1f*m_outerRect.height), Localize.String("Map"), m_textStyle);
		
		// draw the legend here
		m_mapStyle.normal.background = m_parchmentOverlayTextureBig;
		// A wider banner straddles the map's bottom edge the same way and carries the season name
		// from the LevelManager.
		GUI.Label(new Rect(m_mapRect.xMin+0.1f*m_mapRect.width, m_mapRect.yMax-0.05f*m_outerRect.height, 0.8f*m_mapRect.width, 0.1f*m_outerRect.height), string.Empty, m_mapStyle);
		m_textStyle.normal.textColor = Color.black;
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(40);
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		GUI.Label(new Rect(m_mapRect.xMin+0.1f*m_mapRect.width, m_mapRect.yMax-0.05f*m_outerRect.height, 0.8f*m_mapRect.width, 0.1f*m_outerRect.height), m_levelManager.GetSeasonName(), m_textStyle);
		
		// the room legend
		Rect roomPanel = new Rect(0.00f*mainPanel.height, 0.05f*mainPanel.height, 0.3f*mainPanel.width-0.1f*mainPanel.height, 0.9f*mainPanel.height);
		GUI.BeginGroup(roomPanel);
		DrawLegendRooms(roomPanel);
		GUI.EndGroup();
		
		// the item legend
		Rect pickupPanel = new Rect(0.725f*mainPanel.width + 0.05f*mainPanel.height, 0.05f*mainPanel.height, 0.275f*mainPanel.width-0.1f*mainPanel.height, 0.9f*mainPanel.height);
		GUI.BeginGroup(pickupPanel);
		DrawLegendPickups(pickupPanel);
		GUI.EndGroup();
		
		// the playtime estimate
		m_textStyle.normal.textColor = Color.white;
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(40);
		m_textStyle.alignment = TextAnchor.MiddleCenter;
		// Centred under the map at 80% of the outer height, in white text, unlike the black banner
		// text.
		GUI.Label(new Rect(m_mapRect.xMin, 0.8f*m_outerRect.height, m_mapRect.width, 0.1f*m_outerRect.height), m_playTime, m_textStyle);
		
		// Closes the main panel, then the outer group; each BeginGroup above must have exactly one
		// matching EndGroup.
		GUI.EndGroup();
		
		GUI.EndGroup();
	}

	void DrawMap()
	{
		m_mapStyle.normal.background = m_mapOverlayTexture;
		// Fills the whole map group with the parchment map texture before any room is drawn.
		GUI.Label(new Rect(0, 0, m_mapRect.width, m_mapRect.height), string.Empty, m_mapStyle);
		
		// A cell is a sixth of 92.5% of the map width, floored to whole pixels; a 652.32-wide map
		// gives 603.4/6, which floors to 100.
		float roomWidth = Mathf.Floor((0.925f*m_mapRect.width)/6);
		// A 475.2-tall map gives 368.3/6, which floors to a cell height of 61.
		float roomHeight = Mathf.Floor((0.775f*m_mapRect.height)/6);
		// Gaps are a sixth of the cell width and a quarter of the cell height, floored: 16 and 15
		// with the example cells.
		float roomSpacingX = Mathf.Floor(roomWidth/6);
		float roomSpacingY = Mathf.Floor(roomHeight/4);
		// Built from division remainders left by the flooring; with the example, 8.72*3 plus
		// 0.667*3 plus 16 gives about 44.2 pixels.
		float centeringOffsetX = ((m_mapRect.width/6)%(roomWidth))*6/2 + (roomWidth/6)%(roomSpacingX)*6/2 + roomSpacingX;
		// With the example, 18.2*3 plus 0.25*2 gives about 55.1 pixels.
		float centeringOffsetY = ((m_mapRect.height/6)%(roomHeight))*6/2 + (roomHeight/4)%(roomSpacingY)*4/2;
		
		// room exits
		for(int i=0; i<m_levelManager.LEVEL_WIDTH; ++i)
		{
			for(int j=0; j<m_levelManager.LEVEL_HEIGHT; ++j)
			{
				// Any active map reveal shows exits for every cell, including cells not flagged
				// IsOnMap.
				if(m_levelManager.Modules[i, j].PreviouslyVisitedRoom || RevealMapRooms())	
				{
					if(!m_levelManager.Modules[i, j].IsBossRoom)
					{
						// Y is flipped so j = 0 is the bottom row; with the example, row 0 starts
						// at 475.2 - (61 + 55.1) = 359.1.
						Rect exitRect = new Rect(i*roomWidth + i*roomSpacingX + centeringOffsetX, m_mapRect.height - ((j+1)*roomHeight + j*roomSpacingY + centeringOffsetY), roomWidth, roomHeight);
						DrawRoomExits(exitRect, i, j);
					}
				}
			}
		}
		
		// regular rooms
		for(int i=0; i<m_levelManager.LEVEL_WIDTH; ++i)
		{
			for(int j=0; j<m_levelManager.LEVEL_HEIGHT; ++j)
			{
				// Visited rooms get a full tile; unvisited ones show only if adjacent to a visited
				// room, if special rooms are revealed, or if they are on the map while the map is
				// revealed.
				if(m_levelManager.Modules[i, j].PreviouslyVisitedRoom)	
				{
					Rect roomRect = new Rect(i*roomWidth + i*roomSpacingX + centeringOffsetX, m_mapRect.height - ((j+1)*roomHeight + j*roomSpacingY + centeringOffsetY), roomWidth, roomHeight);
					DrawRoom(roomRect, i, j);
				}
				else if(m_levelManager.Modules[i, j].IsAdjacentToVisistedRoom || (RevealSpecialRooms() && m_levelManager.Modules[i, j].IsSpecialRoom) || (RevealMapRooms() && m_levelManager.Modules[i, j].IsOnMap))	
				{
					Rect roomRect = new Rect(i*roomWidth + i*roomSpacingX + centeringOffsetX, m_mapRect.height - ((j+1)*roomHeight + j*roomSpacingY + centeringOffsetY), roomWidth, roomHeight);
					DrawAdjacenetRoom(roomRect, i, j);
				}
			}
		}
		
		// room icons
		for(int i=0; i<m_levelManager.LEVEL_WIDTH; ++i)
		{
			for(int j=0; j<m_levelManager.LEVEL_HEIGHT; ++j)
			{
				// Icons show for visited, adjacent and revealed special rooms; a map reveal alone
				// adds no icons.
				if(m_levelManager.Modules[i, j].PreviouslyVisitedRoom || m_levelManager.Modules[i, j].IsAdjacentToVisistedRoom || (RevealSpecialRooms() && m_levelManager.Modules[i, j].IsSpecialRoom))
				{
					Rect iconRect = new Rect(i*roomWidth + i*roomSpacingX + centeringOffsetX, m_mapRect.height - ((j+1)*roomHeight + j*roomSpacingY + centeringOffsetY), roomWidth, roomHeight);
					DrawRoomIcons(iconRect, i, j);
				}
			}
		}
		
		// locked doors
		if(m_guiManager.GameManager.LevelNum != 0)
		{
			for(int i=0; i<m_levelManager.LEVEL_WIDTH; ++i)
			{
				for(int j=0; j<m_levelManager.LEVEL_HEIGHT; ++j)
				{
					// Locks show on rooms next to visited ones, or on every room only when both
					// reveal checks are true at once.
					if(m_levelManager.Modules[i, j].IsAdjacentToVisistedRoom || (RevealMapRooms() && RevealSpecialRooms()))
					{
						if(!m_levelManager.Modules[i, j].IsBossRoom)
						{
							Rect lockRect = new Rect(i*roomWidth + i*roomSpacingX + centeringOffsetX, m_mapRect.height - ((j+1)*roomHeight + j*roomSpacingY + centeringOffsetY), roomWidth, roomHeight);
							DrawLockedDoors(lockRect, i, j);
						}
					}
				}
			}
		}
	}

	void DrawRoomExits(Rect a_exitRect, int a_xIndex, int a_yIndex)
	{
		// Door size is relative to the cell; vertical doors swap width and height so they form the
		// same shape rotated.
		float hDoorWide = 0.25f*a_exitRect.width;	// horizontal exit width
		float hDoorHigh = 0.30f*a_exitRect.height;
		float vDoorWide = hDoorHigh;				// vertical exit width
		float vDoorHigh = hDoorWide;
		
		m_mapStyle.normal.background = m_doorTexture;
		
		if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitLeft)
		{
			// Each stub sits just outside the cell, centred on that side; Forward is drawn above
			// the cell and Back below it, matching the flipped Y axis.
			GUI.Label(new Rect(a_exitRect.xMin-hDoorWide, a_exitRect.yMin+(a_exitRect.height-hDoorHigh)/2, hDoorWide, hDoorHigh), string.Empty, m_mapStyle);
		}
		
		if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitForward)
		{
			GUI.Label(new Rect(a_exitRect.xMin+(a_exitRect.width-vDoorWide)/2, a_exitRect.yMin-vDoorHigh, vDoorWide, vDoorHigh), string.Empty, m_mapStyle);
		}
		
		if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitRight)
		{
			GUI.Label(new Rect(a_exitRect.xMin+a_exitRect.width, a_exitRect.yMin+(a_exitRect.height-hDoorHigh)/2, hDoorWide, hDoorHigh), string.Empty, m_mapStyle);
		}
		
		if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitBack)
		{
			GUI.Label(new Rect(a_exitRect.xMin+(a_exitRect.width-vDoorWide)/2, a_exitRect.yMin+a_exitRect.height, vDoorWide, vDoorHigh), string.Empty, m_mapStyle);
		}
	}

	void DrawRoom(Rect a_roomRect, int a_xIndex, int a_yIndex)
	{
		// The module whose X and Z match this cell is drawn with the player icon in place of the
		// room texture, so Z is the grid's second index.
		if(m_levelManager.CurrentModule.X == a_xIndex && m_levelManager.CurrentModule.Z == a_yIndex)
		{
			m_mapStyle.normal.background = m_playerIcon;
		}
		else
		{
			m_mapStyle.normal.background = m_roomTexture;
		}
		
		GUI.Label(a_roomRect, string.Empty, m_mapStyle);
	}

	void DrawAdjacenetRoom(Rect a_roomRect, int a_xIndex, int a_yIndex)
	{
		m_mapStyle.normal.background = m_adjacentRoomTexture;
		GUI.Label(a_roomRect, string.Empty, m_mapStyle);
	}
	
	
	void DrawRoomIcons(Rect a_iconRect, int a_xIndex, int a_yIndex)
	{
		// At most one icon is drawn per room, chosen by this else-if order: boss, shop, breath,
		// health or armor, spirit, key, influence, stat boost, aspect, weapon, spell, treasure,
		// event.
		float height = 0.6f*a_iconRect.height;
		
		if(m_levelManager.Modules[a_xIndex, a_yIndex].IsBossRoom)	// boss
		{
			m_mapStyle.normal.background = m_bossIcon;
			// Only the boss icon is 80% wide by 60% tall; every other icon is a square 60% of the
			// cell height, centred in the cell.
			GUI.Label(new Rect(a_iconRect.xMin+0.1f*a_iconRect.width, a_iconRect.yMin+0.2f*a_iconRect.height, 0.8f*a_iconRect.width, 0.6f*a_iconRect.height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].IsShopRoomEntrance)						// shop
		{
			m_mapStyle.normal.background = m_shopIcon;
			// With a 100x61 cell, the square is 36.6 on a side, placed 31.7 from the left and 12.2
			// from the top.
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Breath))		// breath
		{
			m_mapStyle.normal.background = m_breathIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Health) || m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Armor))	// heart
		{
			m_mapStyle.normal.background = m_heartIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Spirit))		// spirit
		{
			m_mapStyle.normal.background = m_spiritIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Key))		// key
		{
			m_mapStyle.normal.background = m_keyIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Influence))	// influence
		{
			m_mapStyle.normal.background = m_influenceIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_StatBoost))		// passive
		{
			m_mapStyle.normal.background = m_passiveIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Aspect))		// aspect
		{
			m_mapStyle.normal.background = m_aspectIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Weapon))		// weapon
		{
			m_mapStyle.normal.background = m_weaponIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].ContainsItemType(Pickup.PickupType.PICKUP_Spell))		// spell
		{
			m_mapStyle.normal.background = m_spellIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].IsTreasureRoom)							// treasure
		{
			m_mapStyle.normal.background = m_treasureIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
		else if(m_levelManager.Modules[a_xIndex, a_yIndex].IsEventRoom)								// special event
		{
			m_mapStyle.normal.background = m_eventIcon;
			GUI.Label(new Rect(a_iconRect.xMin+(a_iconRect.width-height)/2, a_iconRect.yMin+(a_iconRect.height-height)/2, height, height), string.Empty, m_mapStyle);
		}
	}

	void DrawLockedDoors(Rect a_lockRect, int a_xIndex, int a_yIndex)
	{
		// Unlocked rooms draw nothing; a locked room marks every side that has an exit.
		if(m_levelManager.Modules[a_xIndex, a_yIndex].IsLocked)
		{
			// The lock is a square 35% of the cell width; each one hangs 70% outside and 30%
			// inside its edge, so a 100-wide cell gets a 35-pixel lock spanning -24.5 to 10.5 on
			// the left side.
			float lockSize = 0.35f*a_lockRect.width;
			
			m_mapStyle.normal.background = m_lockedDoorTexture;
			
			if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitLeft)
			{
				GUI.Label(new Rect(a_lockRect.xMin-0.7f*lockSize, a_lockRect.yMin+(a_lockRect.height-lockSize)/2, lockSize, lockSize), string.Empty, m_mapStyle);
			}
			
			if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitForward)
			{
				GUI.Label(new Rect(a_lockRect.xMin+(a_lockRect.width-lockSize)/2, a_lockRect.yMin-0.7f*lockSize, lockSize, lockSize), string.Empty, m_mapStyle);
			}
			
			if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitRight)
			{
				GUI.Label(new Rect(a_lockRect.xMin+a_lockRect.width-0.3f*lockSize, a_lockRect.yMin+(a_lockRect.height-lockSize)/2, lockSize, lockSize), string.Empty, m_mapStyle);
			}
			
			if(m_levelManager.Modules[a_xIndex, a_yIndex].HasExitBack)
			{
				GUI.Label(new Rect(a_lockRect.xMin+(a_lockRect.width-lockSize)/2, a_lockRect.yMin+a_lockRect.height-0.3f*lockSize, lockSize, lockSize), string.Empty, m_mapStyle);
			}
		}
	}
	
	void DrawLegendRooms(Rect a_rect)
	{
		// Icons are a twentieth of the column height; rows advance by 2.2 icon sizes, starting at
		// 1.7 icon sizes. A 699.8-tall column gives a 35-pixel icon, a 77-pixel step, and a first
		// row at 59.5.
		float iconSize = a_rect.height/20.0f;
		float spacing = iconSize+iconSize/5;
		float height = iconSize/2+spacing;
		
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(26);
		m_textStyle.alignment = TextAnchor.MiddleLeft;  
		m_textStyle.normal.textColor = Color.white;
		
		// legend current room
		m_mapStyle.normal.background = m_playerIcon;
		// The first four entries are room tiles, drawn 1.5 icons wide at x 0; the rest are square
		// icons nudged in by a quarter icon, with all labels starting at two icon widths.
		GUI.Label(new Rect(0, height, 1.5f*iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Current Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend visitedroom
		m_mapStyle.normal.background = m_roomTexture;
		GUI.Label(new Rect(0, height, 1.5f*iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Visited Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend adjacentroom
		m_mapStyle.normal.background = m_adjacentRoomTexture;
		GUI.Label(new Rect(0, height, 1.5f*iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Unvisited Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend boss
		m_mapStyle.normal.background = m_bossIcon;
		GUI.Label(new Rect(0, height, 1.5f*iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Boss Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend shop
		m_mapStyle.normal.background = m_shopIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Shop Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend treasure
		m_mapStyle.normal.background = m_treasureIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Treasure Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend event
		m_mapStyle.normal.background = m_eventIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Event Room"), m_textStyle);
		height += iconSize + spacing;
		
		// legend locked
		m_mapStyle.normal.background = m_lockedDoorTexture;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Locked Door"), m_textStyle);
	}
	
	void DrawLegendPickups(Rect a_rect)
	{
		float iconSize = a_rect.height/20.0f;
		float spacing = iconSize+iconSize/5;
		// This column starts higher, at 0.6 icon sizes, and then uses the same 2.2-icon row step
		// for its nine entries.
		float height = 0.5f*spacing;
		
		m_textStyle.fontSize = m_guiManager.GetDynamicTextSize(26);
		m_textStyle.alignment = TextAnchor.MiddleLeft; 
		m_textStyle.normal.textColor = Color.white;
		
		m_mapStyle.normal.background = m_heartIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Heart"), m_textStyle);
		height += iconSize + spacing;
		
		
		m_mapStyle.normal.background = m_keyIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Key"), m_textStyle);
		height += iconSize + spacing;
		
		
		m_mapStyle.normal.background = m_influenceIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Influence"), m_textStyle);
		height += iconSize + spacing;
		
		
		m_mapStyle.normal.background = m_passiveIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Stat"), m_textStyle);
		height += iconSize + spacing;
		
		
		m_mapStyle.normal.background = m_aspectIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Aspect"), m_textStyle);
		height += iconSize + spacing;
		
		m_mapStyle.normal.background = m_weaponIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Weapon"), m_textStyle);
		height += iconSize + spacing;
		
		m_mapStyle.normal.background = m_spellIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Spell"), m_textStyle);
		height += iconSize + spacing;
		
		m_mapStyle.normal.background = m_breathIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Breath"), m_textStyle);
		height += iconSize + spacing;
		
		m_mapStyle.normal.background = m_spiritIcon;
		GUI.Label(new Rect(0.25f*iconSize, height, iconSize, iconSize), string.Empty, m_mapStyle);
		GUI.Label(new Rect(2*iconSize, height, a_rect.width-2*iconSize, iconSize), Localize.String("Spirit"), m_textStyle);
	}

	/// <summary>
	/// Returns true when any active player's Character reports RevealMap, or when the static
	/// MinimapManager flag is set. Indices run to NumPlayers, so ActivePlayers must hold at least
	/// that many entries.
	/// </summary>
	bool RevealMapRooms()
	{
		if(m_guiManager.GameManager.ActivePlayers != null)
		{
			for(int i = 0; i < m_guiManager.GameManager.NumPlayers; ++i)	
			{
				if(m_guiManager.GameManager.ActivePlayers[i] != null)
				{
					if(m_guiManager.GameManager.ActivePlayers[i].GetComponent<Character>() != null)
					{
						if(m_guiManager.GameManager.ActivePlayers[i].GetComponent<Character>().RevealMap())
						{
							return true;
						}
					}
				}
			}
		}
		// The global flag is checked after the per-player scan; the result is the same whichever
		// check succeeds first.
		if(MinimapManager.RevealEntireMap)
		{
			return true;	
		}
		return false;
	}
	
	/// <summary>
	/// Same scan as RevealMapRooms, but it asks each Character whether special room locations are
	/// shown; the global reveal flag also satisfies it.
	/// </summary>
	bool RevealSpecialRooms()
	{
		if(m_guiManager.GameManager.ActivePlayers != null)
		{
			for(int i = 0; i < m_guiManager.GameManager.NumPlayers; ++i)	
			{
				if(m_guiManager.GameManager.ActivePlayers[i] != null)
				{
					if(m_guiManager.GameManager.ActivePlayers[i].GetComponent<Character>() != null)
					{
						if(m_guiManager.GameManager.ActivePlayers[i].GetComponent<Character>().ShowLocationOfSpecialRooms())
						{
							return true;
						}
					}
				}
			}
		}
		if(MinimapManager.RevealEntireMap)
		{
			return true;	
		}
		return false;
	}
}
