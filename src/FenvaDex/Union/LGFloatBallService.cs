using System;

namespace FenvaDex.Union
{
    public class LGFloatBallService : Singeton<LGFloatBallService>
    {
        private LGAbsFloatBall _absFloatBall;

        public LGFloatBallService()
        {
#if UNITY_ANDROID && !UNITY_EDITOR
            _absFloatBall = new LGAndroidFloatBall();
#elif UNITY_EDITOR
            _absFloatBall = null;
#endif
        }

        public void TryShowAdVolumeInRewardVideoScene(Action onRewardCallback)
        {
            if (_absFloatBall != null)
            {
                _absFloatBall.TryShowAdVolumeInRewardVideoScene(onRewardCallback);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void ExitAdVolumeMode()
        {
            if (_absFloatBall != null)
            {
                _absFloatBall.ExitAdVolumeMode();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        public void CreateBall()
        {
            if (_absFloatBall != null)
            {
                _absFloatBall.CreateBall();
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void CreateBall(int x, int y)
        {
            if (_absFloatBall != null)
            {
                _absFloatBall.CreateBall(x,y);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        public void Dispose()
        {
            if (_absFloatBall != null)
            {
                _absFloatBall.Dispose();
            }
            else
            {
                throw new NotImplementedException();
            }
        }
    }
}
