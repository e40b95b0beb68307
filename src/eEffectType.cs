/*
 * Visual effect identifiers, each tied by a Description attribute to a prefab path string under
 * Prefabs/Effects. Values are pinned at several points (3, 9, 54, 64, 67, 69, 92) and the members
 * after each count up from it, so the numbering has gaps and inserting a member only shifts those
 * between it and the next pinned value. None sits far above the rest at 100000 and carries no
 * path.
 */
using System.ComponentModel;

	/// <summary>
	/// default(eEffectType) is 0, which is ShiQuJinBi, not None.
	/// </summary>
	public enum eEffectType
	{
		[Description("Prefabs/Effects/shiqujinbi")]
		ShiQuJinBi,
        [Description("Prefabs/Effects/BeanExplosion2_Prefab")]
        BeanExplosion,
        /// <summary>
        /// Pinned at 3, leaving 2 unused; the next three count on to 4, 5 and 6, and citiexifu is
        /// 7.
        /// </summary>
        [Description("Prefabs/Effects/daojuguang")]
        daojuguang = 3,
        [Description("Prefabs/Effects/baofatuowei_blue")]
        baofatuowei_blue,
        /// <summary>
        /// Member and path names differ here, so paths must be read from the attribute, not built
        /// from member names.
        /// </summary>
        [Description("Prefabs/Effects/shiqudaoju_yellow")]
        shiqvdaoju,
        [Description("Prefabs/Effects/shiqudaoju_blue")]
        shiqudaoju_blue,
        [Description("Prefabs/Effects/citiexifu")]
        citiexifu,
        /// <summary>
        /// Pinned at 9, skipping 8; FuHuo follows as 10.
        /// </summary>
        [Description("Prefabs/Effects/mojingnengliang")]
        mojingnengliang = 9,
		[Description("Prefabs/Effects/FuHuo")]
		FuHuo,

		/// <summary>
		/// Jumps from 10 to 54, leaving 11 to 53 unused.
		/// </summary>
		[Description("Prefabs/Effects/ClearBeanExplosion2_Prefab")]
		ClearBeanExplosion = 54,
        [Description("Prefabs/Effects/mojing_suduxian")]
        mojing_suduxian = 64,

		[Description("Prefabs/Effects/TanTiaoXieBuff_EF")]
		TanTiaoXieBuff_EF = 67,

		/// <summary>
		/// The twenty members after this one run 70 to 89 without a break, ending with
		/// HuoDeWuPin_UI_EF.
		/// </summary>
		[Description("Prefabs/Effects/ZuiGaoJiLu_UI_EF")]
		ZuiGaoJiLu_EF = 69,
		[Description("Prefabs/Effects/ZuiGaoJiLu_UI_2_EF")]
		ZuiGaoJiLu_EF_2,
		[Description("Prefabs/Effects/guangmu_EF")]
		guangmu_EF,
		[Description("Prefabs/Effects/MoJingTa_EF")]
		MoJingTa_EF,
		[Description("Prefabs/Effects/baoxiang_EF")]
		baoxiang_EF,

		[Description("Prefabs/Effects/nengliangqiu_EF")]
		nengliangqiu_EF,

		[Description("Prefabs/Effects/XuanYun_EF")]
		XuanYun_EF,
		[Description("Prefabs/Effects/shengji_EF")]
		shengji_EF,
		[Description("Prefabs/Effects/huohua_EF")]
		huohua_EF,
		[Description("Prefabs/Effects/ShengJiyan_EF")]
		ShengJiyan_EF,
		[Description("Prefabs/Effects/daojuguang_blue")]
		daojuguang_blue,

		[Description("Prefabs/Effects/baoshishengji_EF")]
		baoshishengji_EF,
		[Description("Prefabs/Effects/shengjitubiao_EF")]
		shengjitubiao_EF,
		[Description("Prefabs/Effects/shengjijingyan_EF")]
		shengjijingyan_EF,
		[Description("Prefabs/Effects/shengjijingyanqiu_EF")]
		shengjijingyanqiu_EF,
		[Description("Prefabs/Effects/wupingshanguang_EF")]
		wupingshanguang_EF,
		[Description("Prefabs/Effects/chedeng_EF")]
		chedeng_EF,
		[Description("Prefabs/Effects/nengliangqiu_Show_EF")]
		nengliangqiu_Show_EF,
		[Description("Prefabs/Effects/baoxiangyan_EF")]
		baoxiangyan_EF,
		[Description("Prefabs/Effects/huaban_EF")]
		huaban_EF,
		[Description("Prefabs/Effects/HuoDeWuPin_UI_EF")]
		HuoDeWuPin_UI_EF,
		/// <summary>
		/// Pinned at 92, leaving 90 and 91 unused; the rest of the list counts on from here, so
		/// huabanshuihua_EF is 129.
		/// </summary>
		[Description("Prefabs/Effects/Boss/BloodLabelEffect")]
		BloodLabelEffect = 92,
		[Description("Prefabs/Effects/PlayerFileSkill/PlayerFireSkill1")]
		PlayerFireSkill1,
		
		[Description("Prefabs/Effects/mojingnengliang_suduxian")]
		mojingnengliang_suduxian,

		[Description("Prefabs/Effects/MoJingTa2_EF")]
		MoJingTa2_EF,
		/// <summary>
		/// Subfolders such as NewBossBullet and Boss are part of the Description string itself.
		/// </summary>
		[Description("Prefabs/Effects/NewBossBullet/DirBullet0")]
		DirBullet0,
		[Description("Prefabs/Effects/NewBossBullet/PointBullet0")]
		PointBullet0,

		[Description("Prefabs/Effects/penchuan_shui_EF")]
		penchuan_shui_EF,

		[Description("Prefabs/Effects/SheXing_Bullet")]
		SheXing_Bullet,
		[Description("Prefabs/Effects/PaoWuXian_Bullet")]
		PaoWuXian_Bullet,
		[Description("Prefabs/Effects/SanDanBullet")]
		SanDanBullet,
		[Description("Prefabs/Effects/SanShe_PaoWuXian_Bullet")]
		SanShe_PaoWuXian_Bullet,
		[Description("Prefabs/Effects/QianRui_Bullet")]
		QianRui_Bullet,
		[Description("Prefabs/Effects/LingDang_Bullet_EF")]
		LingDang_Bullet_EF,
		[Description("Prefabs/Effects/YuFeng_Bullet")]
		YuFeng_Bullet,
		[Description("Prefabs/Effects/xuehua_EF")]
		xuehua_EF,
		[Description("Prefabs/Effects/xuehua_pao_EF")]
		xuehua_pao_EF,
		[Description("Prefabs/Effects/lunpanghuohua_EF")]
		lunpanghuohua_EF,
		[Description("Prefabs/Effects/jiemianzhanshi_EF")]
		jiemianzhanshi_EF,
		[Description("Prefabs/Effects/lunpangwuping_EF")]
		lunpangwuping_EF,
		[Description("Prefabs/Effects/yan_xiaotou_EF")]
		yan_xiaotou_EF,
		[Description("Prefabs/Effects/diedao_yan")]
		diedao_yan,

		[Description("Prefabs/Effects/TanTiaoXieBuff_xixuegui_EF")]
		TanTiaoXieBuff_xixuegui_EF,
		[Description("Prefabs/Effects/caozhiyouhui_EF")]
		caozhiyouhui_EF,
		[Description("Prefabs/Effects/goumaianniu_EF")]
		goumaianniu_EF,
		[Description("Prefabs/Effects/Image1_shanguang_EF")]
		Image1_shanguang_EF,
		[Description("Prefabs/Effects/Image3_shanguang_EF")]
		Image3_shanguang_EF,
		[Description("Prefabs/Effects/beijingguang_EF")]
		beijingguang_EF,
		[Description("Prefabs/Effects/kaichangsuduxian_EF")]
		kaichangsuduxian_EF,
		[Description("Prefabs/Effects/VS_EF")]
		VS_EF,
		[Description("Prefabs/Effects/HuoLuLu_Bullet_EF")]
		HuoLuLu_Bullet_EF,
		[Description("Prefabs/Effects/PaiLuoTe_Bullet")]
		PaiLuoTe_Bullet,
		[Description("Prefabs/Effects/jiangbeiUI_EF")]
		jiangbeiUI_EF,
		[Description("Prefabs/Effects/jinzhuanUI_EF")]
		jinzhuanUI_EF,
		[Description("Prefabs/Effects/pingziUI_EF")]
		pingziUI_EF,
		[Description("Prefabs/Effects/citieUI_EF")]
		citieUI_EF,
		[Description("Prefabs/Effects/jiasuUI_EF")]
		jiasuUI_EF,
		[Description("Prefabs/Effects/flashsale_EF")]
		flashSale_EF,
		/// <summary>
		/// A member appended after this one gets 130, still below None.
		/// </summary>
		[Description("Prefabs/Effects/huabanshuihua_EF")]
		huabanshuihua_EF,
		/// <summary>
		/// No Description, so a path lookup for None finds no attribute.
		/// </summary>
		None = 100000
	}
