/*
 * Checks the request indicator's coroutine against a small panel. A reply flag raised mid-wait
 * sends the panel true, clears the flag and hides the spinner object; with no reply, the panel
 * gets false once the frame budget runs out.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShuJuQingQiuTests
{
	// Receives the request's outcome by name, as the panels do.
	class Caller : MonoBehaviour
	{
		public List<bool> answers = new List<bool>();
		/// <summary>
		/// Found by name through the string given to QingQiu, so the two must match; each outcome
		/// is appended in order.
		/// </summary>
		void Done(bool T) { answers.Add(T); }
	}

	static Caller Build(int cishu)
	{
		Host.Reset();
		GameObject quan = new GameObject("quan");
		quan.SetActive(false);
		GameObject wait = new GameObject("ShuJuQingQiu");
		// Kept inactive until quan and cishu are set, since Unity defers Awake and OnEnable of
		// components added to an inactive object until it is activated.
		wait.SetActive(false);
		wait.AddComponent<UILabel>();
		wait.AddComponent<BoxCollider>();
		ShuJuQingQiu q = wait.AddComponent<ShuJuQingQiu>();
		q.quan = quan;
		q.cishu = cishu;
		wait.SetActive(true);
		return new GameObject("panel").AddComponent<Caller>();
	}

	[Fact]
	public void AnswerRaisesTrueAndTimeoutGivesFalse()
	{
		Caller c = Build(1);
		c.StartCoroutine(ShuJuQingQiu.QingQiu(c.gameObject, "Done"));
		SocketReceive.result = false;
		Host.Run(5);
		Assert.Empty(c.answers);
		SocketReceive.result = true;
		Host.Step();
		Assert.Equal(new[] { true }, c.answers);
		Assert.False(SocketReceive.result);
		Assert.False(ShuJuQingQiu.quan_.activeSelf);

		// No answer: CiShu 1 gives 30 frames, then the caller is told false.
		c.StartCoroutine(ShuJuQingQiu.QingQiu(c.gameObject, "Done"));
		Host.Run(30);
		Assert.Single(c.answers);
		Host.Run(2);
		Assert.Equal(new[] { true, false }, c.answers);
	}
}
