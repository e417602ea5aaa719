// Register's province and city list (Skin/Register.ascx.cs writes cbCon, addressC, con, stateC, cityC).
// SelectCity(): the province chosen in stateC fills cityC with a few of its cities; the city chosen goes into
// the hidden field con, which Register stores. CheckBox_Click(): "add details" (cbCon) shows or hides the address.
var cities = {
	"安徽省": ["合肥", "芜湖", "蚌埠"], "北京市": ["东城区", "西城区", "朝阳区"], "福建省": ["福州", "厦门", "泉州"],
	"甘肃省": ["兰州", "天水", "酒泉"], "广东省": ["广州", "深圳", "珠海"], "广西": ["南宁", "桂林", "柳州"],
	"贵州省": ["贵阳", "遵义", "安顺"], "海南省": ["海口", "三亚"], "河北省": ["石家庄", "保定", "唐山"],
	"河南省": ["郑州", "洛阳", "开封"], "黑龙江": ["哈尔滨", "齐齐哈尔", "大庆"], "湖北省": ["武汉", "宜昌", "襄阳"],
	"湖南省": ["长沙", "株洲", "岳阳"], "吉林省": ["长春", "吉林", "延吉"], "江苏省": ["南京", "苏州", "无锡"],
	"江西省": ["南昌", "九江", "赣州"], "辽宁省": ["沈阳", "大连", "鞍山"], "内蒙古": ["呼和浩特", "包头"],
	"宁夏": ["银川", "石嘴山"], "青海省": ["西宁", "格尔木"], "山东省": ["济南", "青岛", "烟台"],
	"山西省": ["太原", "大同", "运城"], "陕西省": ["西安", "宝鸡", "延安"], "上海市": ["黄浦区", "浦东新区", "徐汇区"],
	"四川省": ["成都", "绵阳", "乐山"], "天津市": ["和平区", "河西区", "南开区"], "西藏": ["拉萨", "日喀则"],
	"新疆": ["乌鲁木齐", "喀什", "伊宁"], "云南省": ["昆明", "大理", "丽江"], "浙江省": ["杭州", "宁波", "温州"],
	"重庆市": ["渝中区", "江北区", "万州区"], "其它": ["其它"]
};

function SelectCity() {
	var list = cities[stateC.value] || [];
	cityC.options.length = 0;
	for (var i = 0; i < list.length; i++)
		cityC.options[i] = new Option(list[i], list[i]);
	cityC.onchange = function () { con.value = cityC.value; };
	con.value = cityC.value;
}

function CheckBox_Click() {
	addressC.style.display = cbCon.checked ? "" : "none";
}
