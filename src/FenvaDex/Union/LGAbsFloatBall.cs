using System;

namespace FenvaDex.Union
{
    /// <summary>
    /// Floating ball backend; LGFloatBallService throws NotImplementedException when none exists,
    /// as in the editor.
    /// </summary>
    public abstract class LGAbsFloatBall
    {
        /// <summary>
        /// 感兴趣广告声量
        /// </summary>
        /// <param name="onRewardCallback">因悬浮球出现而获得奖励的回调</param>
        public abstract void TryShowAdVolumeInRewardVideoScene(Action onRewardCallback);

        /// <summary>
        /// 退出感兴趣广告声量
        /// </summary>
        public abstract void ExitAdVolumeMode();
        /// <summary>
        /// 创建悬浮球
        /// </summary>
        public abstract void CreateBall();


        /// <summary>
        /// 设置悬浮球起始坐标
        /// </summary>
        /// <param name="x">右上角X坐标</param>
        /// <param name="y">右上角Y坐标</param>
        public abstract void CreateBall(int x, int y);
        /// <summary>
        /// Only reachable through LGFloatBallService, which adds the null check.
        /// </summary>
        public abstract void Dispose();
    }
}
