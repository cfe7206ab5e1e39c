using UnityEngine;
namespace Xft
{
	/*
	 *  CameraShake : 镜头抖动 
	 *  Sound ：播放音效
	 *  Light ：播放光效
	 *  CameraEffect:镜头特效
	 *  TimeScale : 时间放慢
	 * */
    public enum XEventType
    {
        CameraShake = 0, 
        Sound,	
        Light,
        CameraEffect,
		TimeScale
    }
    public enum XCameraShakeType
    {
        Spring = 0,
        Curve
    }
    
}
