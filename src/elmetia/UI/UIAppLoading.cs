/*
 * Runs a loading page that shows the progress of an asynchronous scene load on a slider and as a
 * percentage number, then calls back and closes. OnOpen zeroes both displays, LoadScene starts the
 * LoadingScene coroutine, and that coroutine polls the load once per frame until it finishes. Init
 * gives the page UI layer 5000, and only on its first run.
 */
using SysaRix;
using SysaRix.EG_Unity.UI;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace ElmeTia.UI
{
    public class UIAppLoading : UIPage
    {
        public Slider SliderLoading;
        public ViewCustomNumber VCNLoading;

        protected override void OnOpen(object arg = null)
        {
            base.OnOpen(arg);

            // Resetting here keeps a reopened page from showing the 100 left by the previous load.
            this.SliderLoading.value = 0;
            this.VCNLoading.SetNumber(0, false);
        }

        protected override void Init()
        {
            if (m_isInit)
            {
                return;
            }
            this.m_uiLayer = 5000;

            m_isInit = true;
        }

        public void LoadScene(string sceneStr, Action onLoadEnd)
        {
            base.StartCoroutine(this.LoadingScene(sceneStr, onLoadEnd));
        }

        AsyncOperation async;

        /// <summary>
        /// Activation is held back at first, so the new scene cannot replace this page before the
        /// display reaches 100.
        /// </summary>
        IEnumerator LoadingScene(string nextSceneName, Action onLoadEnd)
        {
            async = SceneManager.LoadSceneAsync(nextSceneName);    //开始异步场景加载
            async.allowSceneActivation = false;               //防止加载到90%的时候自动加载
            float value = 0;
            while (!async.isDone)                             //判断异步加载是否完成
            {
                //process的值的意义：progress 的值不代表真实值，为 0 - 1 之间的值，是以90 % 为分割点的：
                //如果场景未加载完成或allowSceneActivation = false(防止自动进入新场景，禁止自动跳转到下一个场景)
                //取值范围0.0到0.9
                //如果场景加载完成并且allowSceneActivation = true(允许自动进入新场景)时则为1

                if (async.progress < 0.9f)
                {
                    // Below 0.9 the progress is shown as it is; once the load stalls at 0.9 the
                    // display jumps to 0.95, so 0.9 reads as 95.
                    value = (float)async.progress;       //将进度条的值逐渐提高,到0.9后直接赋0.95值
                }
                else
                {
                    value = 0.95f;
                }

                SliderLoading.value = value;
                // The cast truncates, so a progress of 0.456 shows as 45.
                this.VCNLoading.SetNumber((long)(value * 100), false);

                // Only the 0.95 case enters this branch. Activation is allowed, then after one
                // second the display is set to 100, the optional callback runs, and the page
                // closes.
                if (value >= 0.9)
                {
                    //此时再从90% 到100% 会非常快
                    //所以稍作处理，延迟1秒后完成场景跳转
                    //就会直观很多                   
                    async.allowSceneActivation = true;
                    yield return new WaitForSeconds(1.0f);
                    value = 1;
                    SliderLoading.value = value;
                    this.VCNLoading.SetNumber((long)(value * 100), false);

                    if (null != onLoadEnd)
                    {
                        onLoadEnd();
                    }
                    this.Close(null, true);
                }

                // Waits one frame between polls; the loop stops once isDone turns true after
                // activation.
                yield return null;
            }
        }
    }
}
