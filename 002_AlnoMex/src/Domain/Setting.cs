/*
 * Serializable capture and path preferences: camera resolution and quality, screen capture frame
 * rate, chosen devices and three folders, with no defaults or range checks.
 */
using System;
using System.Windows.Forms;
namespace AlnoMex.Domain
{
    [Serializable]
    public class Setting
    {
        /// <summary>
        ///摄像头分辨率(最大数据)
        /// </summary>
        public int CameraResolution { get; set; }
        /// <summary>
        /// 摄像头质量
        /// </summary>
        public int CameraQuality { get; set; }

        // 帧率
        public int ScreenCaptureFps { get; set; }

        //音视频设备多设备采集情况下的设备选择
        public int CameraName { get; set; }

        /// <summary>
        /// Both device choices, camera included, are stored as integers rather than names.
        /// </summary>
        public int MicName { get; set; }

        public String CoursePath { get; set; }

        public String UserImagePath { get; set; }

        public String DocumentPath { get; set; }
    }
}
