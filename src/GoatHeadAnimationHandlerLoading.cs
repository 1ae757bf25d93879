/*
 * Shows or hides a goat head by toggling its Renderer and Animator and setting the Animator's
 * IdelNo parameter, with each step finished after a short Invoke delay.
 */
using UnityEngine;

public class GoatHeadAnimationHandlerLoading : MonoBehaviour
{
	Animator m_Animator;
	void Awake ()
	{

		
	}
	void Start ()
	{
	
	    // The public methods use this cached Animator, so they rely on Start having run first.
	    m_Animator	=	GetComponent <Animator>();
		EnableAnimator();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	public void DisableAniamtor()
	{
		m_Animator.SetInteger("IdelNo",10);
		// Invoke finds the method by its name string, so renaming disbleRenderer would silently
		// stop this call.
		Invoke("disbleRenderer",0.5f);
	}
	void disbleRenderer()
	{
		m_Animator.SetInteger("IdelNo",0);
		gameObject.GetComponent<Renderer>().enabled = false;
	m_Animator.enabled = false;	
	}
	public void EnableAnimator ()
	{
		gameObject.GetComponent<Renderer>().enabled = true;
		m_Animator.enabled = true;	
		Invoke("enableAniamtions",0.3f);
	}
	void enableAniamtions()
	{
		Debug.Log ("123");
		m_Animator.SetInteger("IdelNo",100);
	}
	public void GoatHeadAniamtionChange()
	{
		// The int overload excludes the upper bound, so IdelNo is 0 to 5.
		m_Animator.SetInteger("IdelNo",Random.Range(0,6));
	}
}
