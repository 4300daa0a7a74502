/*
 * Fires a named trigger on the Animator of the object tagged foodAnimator, fetching that Animator
 * anew on each call.
 */
using UnityEngine;

public class AnimatorManager {

    public Animator foodAnimator;
    #region 获得animator组件
    /*******************
	*  获得animator组件
	*******************/
    private void GetAnimatorSource()
    {
        foodAnimator = GameObject.FindGameObjectWithTag("foodAnimator").GetComponent<Animator>();
    }
    #endregion

    #region 设置animator状态
    /*******************
	*  设置animator状态
	*******************/
    public void FoodAnimatorSwitch(string foodName)
    {
        // Requires an active object with that tag carrying an Animator.
        GetAnimatorSource();
        foodAnimator.SetTrigger(foodName);
    }

    #endregion



}
