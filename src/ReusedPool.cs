using System.Collections.Generic;

public interface IReusedObj
{
    void Reset();
}

/// <summary>
/// 안 쓰는 평범한 일반 클래스 인스턴스들을 저장하는 풀링
/// 객체에 대한 초기화는 이전에 사용된 객체라는 것을 알고 있기 때문에 예비 조작(Ready)이라는 행위가 사실상 없다...
/// 객체 인스턴스가 생성될 때 초기화되지 않는 변수들에 대해서는 Reset()메소드에서 처리해 줘야함
/// </summary>
public class ReusedPool<T> where T : class, IReusedObj, new()
{
    #region Field
    private Stack<T> m_objectStack = new Stack<T>();
    private readonly int BUFFER_SIZE = 16;
    #endregion
    #region Properties
    int Count => m_objectStack.Count;
    #endregion
    #region private Method
    #endregion
    #region Public Method
    /// <summary>
    /// 현재 스택으로 유지되어 반납된 객체들의 숫자보다 적게 유지되어 있다면 새로 사용할 수 있는 일정량을 추가 생성
    /// </summary>
    public void AutoResize()
    {
        // Adds 16 whenever fewer than 16 are stored: 10 stored become 26.
        if (m_objectStack.Count < BUFFER_SIZE)
            for (int i = 0; i < BUFFER_SIZE; ++i)
                m_objectStack.Push(new T());
    }
    public T New()
    {
        // An empty pool still returns a fresh new T().
        return m_objectStack.Count > 0 ? m_objectStack.Pop() : new T();
    }
    public void Store(T obj)
    {
        // Reset runs on return, not in New. The stack does not check for duplicates.
        obj.Reset();
        m_objectStack.Push(obj);
    }

    #endregion
}
