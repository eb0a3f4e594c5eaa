/*
 * Holds static bullet data: per-owner bullet counts, prefab paths indexed by bullet id, the id
 * lists for archer and wizard bullets, and one bullet controller path. The three lookup methods
 * turn a damage attribute into a bullet id, which is an index into m_BulletSrcPaths. Each method
 * tests PS, IC, FR and TD in turn and returns a fixed default id for any other attribute.
 */
using UnityEngine;

/// <summary>
/// 弾の定義情報
/// </summary>
public static class BulletDefine
{
	/// <summary>
	/// アーチャー用弾の数
	/// </summary>
	public const int m_ACBulletCount = 5;
	/// <summary>
	/// ウィザード用弾の数
	/// </summary>
	public const int m_WZBulletCount	= 5; 
	/// <summary>
	/// モンスター用弾の数
	/// </summary>
	public const int m_MonBulletCount   = 10; 
	/// <summary>
	/// ペット用弾の数 bullet.plistでのペット用の弾の数を参照
	/// </summary>
	public const int m_PetBulletCount	= 5;

	/// <summary>
	/// Bullet ids, each an index into m_BulletSrcPaths, of archer bullets; every id that
	/// GetArcherPowerBulletId can return (1, 22, 36, 46, 47) appears here.
	/// </summary>
	public static int[] m_ACBulletIds =
	{
		0,
		1,
		22,
		36,
		38,
		39,
		40,
		41,
		46,
		47,
		54,
	};

	/// <summary>
	/// Bullet ids of wizard bullets, not in ascending order; every id that GetWizardBallBulletId or
	/// GetWizardMeteoBulletId can return appears here, e.g. 37 and 21 for FR.
	/// </summary>
	public static int[] m_WZBulletIds =
	{
		18,
		27,
		37,
		42,
		43,
		44,
		45,
		19,
		20,
		21,
		48,
		49,
		50,
		51,
		52,
		53
	};

	/// <summary>
	/// 弾(プレハブ)へのパス
	/// </summary>
	public static string[] m_BulletSrcPaths =
	{
		"Bullets/PF_Bullet_ArcherBasic",         	// 0
		"Bullets/PF_Bullet_ArcherPower",		// 1
		"Bullets/PF_Bullet_Neutral_001",		// 2 ノーマル１
		"Bullets/PF_Bullet_Poison_001",			// 3 毒１
		"Bullets/PF_Bullet_Ice_001",			// 4 冷気１
		"Bullets/PF_Bullet_Fire_001",			// 5 炎１
		"Bullets/PF_Bullet_Thunder_001",		// 6 雷撃１
		"Bullets/PF_Bullet_Neutral_002",		// 7 ノーマル２ HitParticleA
		"Bullets/PF_Bullet_Poison_002",			// 8 毒2
		"Bullets/PF_Bullet_Neutral_003",		// 9 ノーマル3
		"Bullets/PF_Bullet_Poison_003",			// 10 毒3
		"Bullets/PF_Bullet_Fire_002",			// 11 炎2
		"Bullets/PF_Bullet_Thunder_002",		// 12 雷撃2
		"Bullets/PF_Bullet_Fire_003",			// 13 炎3
		"Bullets/PF_Bullet_Neutral_004",		// 14 ノーマル4
		"Bullets/PF_Bullet_Poison_004",			// 15 毒4
		"Bullets/PF_Bullet_Fire_004",			// 16 炎4
		"Bullets/PF_Bullet_Neutral_005",		// 17 ノーマル5
		"Bullets/PF_Bullet_WizardBasic",		// 18 WizardBasic
		"Bullets/PF_Bullet_EnergyBall",			// 19 エナジーボール 
		"Bullets/PF_Bullet_PoisonBall",			// 20 ウィザードパワー：毒 
		"Bullets/PF_Bullet_Meteo",				// 21 ウィザードパワー：メテオ
		"Bullets/PF_Bullet_ArcherPowerFire",	// 22 アーチャーパワー：炎
		"Bullets/PF_Bullet_Ice_002",			// 23 冷気2
		"Bullets/PF_Bullet_Ice_003",			// 24 冷気3
		"Bullets/PF_Bullet_Ice_004",			// 25 冷気4
		"Bullets/PF_Bullet_Thunder_003",		// 26 ウィザード雷撃 
		"Bullets/PF_Bullet_WizardBasicEx",		// 27 ウィザードパワー強化版
		"Bullets/PF_Bullet_Fire_005",			// 28 炎5
		"Bullets/PF_Bullet_Neutral_006",		// 29 ノーマル6
		"Bullets/PF_Bullet_Fire_006",			// 30 炎6
		"Bullets/PF_Bullet_Ice_005",			// 31 冷気5
		"Bullets/PF_Bullet_Neutral_007",		// 32 ノーマル7
		"Bullets/PF_Bullet_Neutral_008",		// 33 ノーマル8
		"Bullets/PF_Bullet_Thunder_004",		// 34 雷撃4
		"Bullets/PF_Bullet_Ice_006",			// 35 冷気6
		"Bullets/PF_Bullet_ArcherPowerIce",		// 36 アーチャーパワー
		"Bullets/PF_Bullet_FireBall",			// 37 ファイアボール
		"Bullets/PF_Bullet_ArcherPoison",		// 38 アーチャーパワー
		"Bullets/PF_Bullet_ArcherIce",			// 39 アーチャーパワー
		"Bullets/PF_Bullet_ArcherFire",			// 40 アーチャーパワー
		"Bullets/PF_Bullet_ArcherThunder",		// 41 アーチャーパワー
		"Bullets/PF_Bullet_WizardPoison",		// 42 パワー毒
		"Bullets/PF_Bullet_WizardIce",			// 43 パワー冷気
		"Bullets/PF_Bullet_WizardFire",			// 44 パワー炎
		"Bullets/PF_Bullet_WizardThunder",		// 45 パワー雷
		"Bullets/PF_Bullet_ArcherPowerPoison",	// 46 パワー毒
		"Bullets/PF_Bullet_ArcherPowerThunder",	// 47 パワー電撃
		"Bullets/PF_Bullet_IceBall",			// 48 アイスボール
		"Bullets/PF_Bullet_ThunderBall",		// 49 サンダーボール
		"Bullets/PF_Bullet_MeteoNeutral",		// 50 メテオバレット
		"Bullets/PF_Bullet_MeteoPoison",		// 51 メテオバレット
		"Bullets/PF_Bullet_MeteoIce",			// 52 メテオバレット
		"Bullets/PF_Bullet_MeteoThunder",		// 53 メテオバレット
		"Bullets/PF_Bullet_ArcherSuperPower",	// 54 ノーマル10
		"Bullets/PF_Bullet_Pet_Neutral_001",	// 55 ペット01（弾数5）
		"Bullets/PF_Bullet_Pet_Thunder_001",	// 56 ペット02（弾数5）
		"Bullets/PF_Bullet_Pet_Neutral_002",	// 57 ペット03（弾数5）
	};

	/// <summary>
	/// Controller prefab paths; only index 0 exists, so any other index throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[] m_BulletCtrlSrcPaths =
	{
		"Bullets/_Ctrls/PF_BulletCtrl",		// 0
	};

	/// <summary>
	/// Picks the archer power bullet id through an if/else chain on the attribute; e.g. IC gives
	/// 36, whose path is PF_Bullet_ArcherPowerIce.
	/// </summary>
	public static int GetArcherPowerBulletId(EnumDefine.DmgAttT attT)
	{
		// Default kept for any attribute other than PS, IC, FR and TD: id 1, the
		// PF_Bullet_ArcherPower prefab.
		int bulletId = 1;
		
		if(attT == EnumDefine.DmgAttT.PS)
		{
			bulletId = 46;
		}
		else if(attT == EnumDefine.DmgAttT.IC)
		{
			bulletId = 36;
		}
		else if(attT == EnumDefine.DmgAttT.FR)
		{
			bulletId = 22;
		}
		else if(attT == EnumDefine.DmgAttT.TD)
		{
			bulletId = 47;
		}

		return bulletId;
	}

	/// <summary>
	/// Same if/else pattern for wizard ball bullets; e.g. TD gives 49, the PF_Bullet_ThunderBall
	/// prefab.
	/// </summary>
	public static int GetWizardBallBulletId(EnumDefine.DmgAttT attT)
	{
		// Default for unlisted attributes: 19, the PF_Bullet_EnergyBall prefab.
		int bulletId = 19;
		
		if(attT == EnumDefine.DmgAttT.PS)
		{
			bulletId = 20;
		}
		else if(attT == EnumDefine.DmgAttT.IC)
		{
			bulletId = 48;
		}
		else if(attT == EnumDefine.DmgAttT.FR)
		{
			bulletId = 37;
		}
		else if(attT == EnumDefine.DmgAttT.TD)
		{
			bulletId = 49;
		}
		
		return bulletId;	
	}

	/// <summary>
	/// Same pattern for meteor bullets; PS, IC and TD map to 51–53, while FR maps to 21,
	/// PF_Bullet_Meteo, because m_BulletSrcPaths has no MeteoFire entry.
	/// </summary>
	public static int GetWizardMeteoBulletId(EnumDefine.DmgAttT attT)
	{
		// Default for unlisted attributes: 50, the PF_Bullet_MeteoNeutral prefab.
		int bulletId = 50;
		
		if(attT == EnumDefine.DmgAttT.PS)
		{
			bulletId = 51;
		}
		else if(attT == EnumDefine.DmgAttT.IC)
		{
			bulletId = 52;
		}
		else if(attT == EnumDefine.DmgAttT.FR)
		{
			bulletId = 21;
		}
		else if(attT == EnumDefine.DmgAttT.TD)
		{
			bulletId = 53;
		}
		
		return bulletId;	
	}
}
