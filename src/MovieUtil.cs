/*
 * Plays a full-screen video through Handheld on a black background; by default a tap cancels it,
 * otherwise the controls are hidden.
 */
using UnityEngine;

/// <summary>
/// 播放视频工具类
/// </summary>
public class MovieUtil : MonoBehaviour
{
    /// <summary>
    /// 播放视频
    /// </summary>
    /// <param name="moviePath">视频路径</param>
    /// <param name="skipWhenClipScreen">点击屏幕时是否跳过</param>
    public static void PlayMovie(string moviePath,bool skipWhenClipScreen=true)
    {
        FullScreenMovieControlMode movieMode = skipWhenClipScreen ? FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden;
        Handheld.PlayFullScreenMovie(moviePath, Color.black, movieMode);
    }
}
