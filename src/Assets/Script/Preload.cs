/*
 * Starts an asynchronous load of scene index 1 from a coroutine and shows the load progress on a
 * sprite fill every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Preload : MonoBehaviour
{
    public UISprite Progress;

    private float jin;
    
    //用于做加载进度的变量"async"
    private AsyncOperation async = null;

    // Use this for initialization
    void Start()
    {
        //关闭怪物介绍面板
        if(MainButton.isPanelSee)
            MainButton.isPanelSee = false;

        //使用"StartCoroutine"用于开启一个协程
        StartCoroutine(loadScene());    //"StartCoroutine"中包含的函数要写在下面不一定要在这个函数里，但要和这个函数在同一个文件中
    }

    //协程函数，名字可以自拟
    IEnumerator loadScene()
    {
        //异步读取场景。Application.LoadLevelAasync是unity用于异步读取场景的函数
        //"progress"这个属性用于存储异步读取当前的进度，值为0--1
        //异步读取不会马上把下一个场景的内容全部加载出来，
        //所以在读取的过程中（一般都是在加载动画中--也就是这个脚本），程序会继续往下运行
        async = Application.LoadLevelAsync(1);
        // StartCoroutine runs the body up to this first yield right away, so async is already
        // assigned before the first Update reads it.
        yield return async;
    }

    void Update()
    {

        // Scaling by 1.1 maps a progress of 0.9 to a fill of 0.99.
        Progress.fillAmount = async.progress * 1.1f;
    }
}
