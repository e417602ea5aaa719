using System;
using System.Collections.Generic;
using TalleLor.Model;

namespace TalleLor.BLL
{
    /// <summary>
    /// 业务逻辑类:EmailTemplate
    /// </summary>
    public class EmailTemplate
    {
        private readonly TalleLor.DAL.EmailTemplate dal = new TalleLor.DAL.EmailTemplate();

        public IList<EmailTemplateInfo> GetList()
        {
            return dal.GetList();
        }
        public EmailTemplateInfo GetModel(int id)
        {
            return dal.GetModel(id);
        }
        public void Update(EmailTemplateInfo model)
        {
            dal.Update(model);
        }
    }
}
